using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NPC90_0 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Yaw follows JiaoD; the z angle takes a quaternion component, not an angle.
        transform.rotation = Quaternion.Euler(0, YaoGan00.JiaoD, transform.rotation.y);
    }
}
