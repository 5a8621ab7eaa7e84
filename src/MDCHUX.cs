/*
 * While a Player-tagged collider stays in the trigger, plays DH_Name on the child named Mine, with
 * XS as the mode. 0 plays and then removes this component, and 3 does the same after calling
 * DuBai_dh.DH1. 1 plays and then waits 1.55 seconds at 2, and 2 plays nothing.
 */
using UnityEngine;

public class MDCHUX : MonoBehaviour
{
    public string Mine;
    public string DH_Name;
    public float XS;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (XS == 3)
            {
                DuBai_dh.DH1("5-6");
            }
            if (XS != 2)
            {
                gameObject.transform.Find(Mine).transform.GetComponent<Animator>().Play(DH_Name);
            }
            if (XS == 0 || XS == 3)
            {
                Destroy(this);
            }
            if (XS == 1)
            {
                XS = 2;
                Invoke("XS1", 1.55f);
            }
        }
    }
    public void XS1()
    {
        XS = 1;
    }
}
