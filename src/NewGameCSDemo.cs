/*
 * Rotates a piece in 90-degree steps. ZuoZ and ZuoY keep the new angle in Du and the previous one
 * in Du2, play an Animator state named from the pair, and choose which of the X1 to X5 and Y1 to
 * Y5 bodies act as A0 and A1. Both first freeze all ten bodies. PN runs two seconds later, makes
 * A0 kinematic and frees A1 along Y only.
 */
using UnityEngine;

public class NewGameCSDemo : MonoBehaviour
{
    public Animator WP;
    public float Du;
    public float Du2;
    public string A0;
    public string A1;
    // Start is called before the first frame update

    void Start()
    {

    }
    void Update()
    {
    }
    public void ZuoZ()
    {
        // Wraps at 360: from 270 the state is 270-360, and from 360 it restarts with 0-90.
        if (Du == 360)
        {
            Du = 90;
            Du2 = 0;
        }
        else
        {
            Du2 = Du;
            Du += 90;
        }
        WP.Play(Du2 + "-" + Du);
        if (Du == 360 || Du == 180)
        {
            A0 = "X";
            A1 = "Y";
        }
        else
        {
            A0 = "Y";
            A1 = "X";
        }
        for (int a = 1; a <= 5; a++)
        {
            GameObject.Find(A0 + a).GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find(A1 + a).GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find(A0 + a).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            GameObject.Find(A1 + a).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
        Invoke("PN", 2);
    }
    public void ZuoY()
    {
        if (Du == 0)
        {
            Du = 270;
            Du2 = 360;
        }
        else
        {
            Du2 = Du;
            Du -= 90;
        }
        // These state names start with a minus. From 180 the state is -90-180, and from 0 it wraps
        // to -270-360.
        WP.Play("-" + Du + "-" + Du2);
        if (Du == 90 || Du == 270)
        {
            A0 = "Y";
            A1 = "X";
        }
        else
        {
            A0 = "X";
            A1 = "Y";
        }
        for (int a = 1; a <= 5; a++)
        {
            GameObject.Find(A0 + a).GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find(A1 + a).GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find(A0 + a).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            GameObject.Find(A1 + a).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
        Invoke("PN", 2);
    }
    public void PN()
    {
        print("s");
        for (int a = 1; a <= 5; a++)
        {
            GameObject.Find(A0 + a).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find(A1 + a).GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find(A1 + a).GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
        }
    }
}
