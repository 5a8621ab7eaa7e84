/*
 * Keeps the object named MC in play. Update puts it back at x 0, y 0 once it drops below y -5.
 * While a collider whose name contains MC stays in this trigger, its position and rotation are
 * recorded, and the rotation is restored when it leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JILU_MC : MonoBehaviour
{
    public static Vector3 BC_XY;
    public static Quaternion BC_R;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("MC") && GameObject.Find("MC").transform.position.y < -5)
        {
            GameObject.Find("MC").transform.position = new Vector3(0,0, GameObject.Find("MC").transform.position.z);
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.name.IndexOf("MC") != -1)
        {
            BC_XY = other.gameObject.transform.position;
            BC_R = other.gameObject.transform.rotation;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.name.IndexOf("MC") != -1)
        {
            // The leaving collider is sent to the origin, but the saved rotation goes to the
            // object found by the name MC.
            other.transform.position = new Vector3(0,0,0);
            GameObject.Find("MC").gameObject.transform.rotation = BC_R;
        }
    }
}
