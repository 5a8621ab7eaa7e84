using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Jiao_Pen : MonoBehaviour
{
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
        print(other.tag);
        // Any untagged collider staying in the trigger raises the flag, not just a specific
        // object.
        if (other.tag == "Untagged")
        {
            QQTX.KaiG = 1;
        }
    }
}
