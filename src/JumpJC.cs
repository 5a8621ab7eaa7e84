/*
 * Drives the player rig. Each Update clamps the camera into a window around Mc00, spawns the QIQ1
 * effect when QIQ1_JH is 1, and respawns Mc0 when Mc00 falls below y -10. Entering a trigger
 * refills the jump counter and spawns the QIQ0 effect. WW, AA, SS and DD nudge the camera
 * according to the stick angle YaoGan00.JiaoD.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JumpJC : MonoBehaviour
{
    public GameObject Mc00;
    public GameObject Camera;
    public GameObject QIQ0;
    public GameObject QIQ1;
    public GameObject Mc0;
    /// <summary>
    /// Static jump counter and its cap, shared with other scripts; entering a trigger resets JumpCc
    /// to JumpCMax.
    /// </summary>
    public static float JumpCc = 1;
    public static float JumpCMax = 1;
    /// <summary>
    /// One-shot flag: when it is 1, the next Update spawns a QIQ1 effect and sets the flag back to
    /// 0.
    /// </summary>
    public static float QIQ1_JH = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (QIQ1_JH == 1)
        {
            QIQ1_JH = 0;
            SC_QIQTX2();
        }
        {   //   摄像机
            // Follow window: camera x is kept 5.5 to 7.5 ahead of Mc00, y 0 to 3 above it, and z
            // 13.5 to 15.5 behind it. For example, with the camera at x 20 and Mc00 at x 10 the
            // camera is 10 ahead, so it is pulled back to 17.5.
            if (Camera.transform.position.x - Mc00.transform.position.x < 5.5f)
            {
                Camera.transform.position = new Vector3(Mc00.transform.position.x + 5.5f, Camera.transform.position.y, Camera.transform.position.z);
            }
            if (Camera.transform.position.x - Mc00.transform.position.x > 7.5f)
            {
                Camera.transform.position = new Vector3(Mc00.transform.position.x + 7.5f, Camera.transform.position.y, Camera.transform.position.z);
            }
            if (Camera.transform.position.y - Mc00.transform.position.y < 0f)
            {
                Camera.transform.position = new Vector3(Camera.transform.position.x, Mc00.transform.position.y, Camera.transform.position.z);
            }
            if (Camera.transform.position.y - Mc00.transform.position.y > 3f)
            {
                Camera.transform.position = new Vector3(Camera.transform.position.x, Mc00.transform.position.y + 3f, Camera.transform.position.z);
            }
            if (Camera.transform.position.z - Mc00.transform.position.z < -15.5f)
            {
                Camera.transform.position = new Vector3(Camera.transform.position.x, Camera.transform.position.y, Mc00.transform.position.z - 15.5f);
            }
            if (Camera.transform.position.z - Mc00.transform.position.z > -13.5f)
            {
                Camera.transform.position = new Vector3(Camera.transform.position.x, Camera.transform.position.y, Mc00.transform.position.z - 13.5f);
            }



        }// 摄像机

        // End_n1 switches the CharacterController off before Mc0 is moved, and End_n0 switches it
        // back on. An enabled CharacterController can overwrite a direct transform write.
        if (Mc00.transform.position.y < -10)
        {
            End_n1();
            Mc0.transform.position = new Vector3(-3, 0, 3);
            End_n0();
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Refills only when the counter is below its cap or YaoGan00.JumpJT is 1. ShowWord sets
        // the counter to the cap again half a second later.
        if (JumpCc < JumpCMax || YaoGan00.JumpJT == 1)
        {
            JumpCc = JumpCMax;
            Invoke("ShowWord", 0.5f);
            SC_QIQTX();
        }
    }
    void OnTriggerStay(Collider collider)
    {
    }
    void OnTriggerExit(Collider collider)
    {
    }
    public void ShowWord()
    {
        JumpCc = JumpCMax;
    }
    public void SC_QIQTX()
    {
        GameObject h = Instantiate(QIQ0, Mc0.transform.position, Mc0.transform.rotation);
        // The spawned effect takes Mc0's position, but its rotation is reset to zero and its scale
        // doubled.
        h.transform.localEulerAngles = new Vector3(0, 0, 0);
        h.transform.localScale = new Vector3(2, 2, 2);
    }
    public void SC_QIQTX2()
    {
        GameObject h = Instantiate(QIQ1, Mc0.transform.position, Mc0.transform.rotation);
        h.transform.localEulerAngles = new Vector3(0, 0, 0);
    }
    public void End_n1()
    {
        Mc0.GetComponent<CapsuleCollider>().enabled = true;
        Mc0.GetComponent<CharacterController>().enabled = false;
    }
    public void End_n0()
    {
        Mc0.GetComponent<CapsuleCollider>().enabled = false;
        Mc0.GetComponent<CharacterController>().enabled = true;
    }
    public void WW()
    {
        // WW, AA, SS and DD each move the camera in its own local axes. At angle 0 or -90 they
        // move 1 unit per second; at -45 they move 0.5 along each of two axes. Any other angle
        // moves nothing.
        if (YaoGan00.JiaoD == -45)
        {
            Camera.transform.Translate(Vector3.left * 0.5f * Time.deltaTime);
            Camera.transform.Translate(Vector3.forward * 0.5f * Time.deltaTime);
        }
        else if (YaoGan00.JiaoD == -90 || YaoGan00.JiaoD == 0)
        {
            Camera.transform.Translate(Vector3.up * 1 * Time.deltaTime);
        }
    }
    public void AA()
    {
        if (YaoGan00.JiaoD == -45)
        {
            Camera.transform.Translate(Vector3.left * 0.5f * Time.deltaTime);
            Camera.transform.Translate(Vector3.back * 0.5f * Time.deltaTime);
        }
        else if (YaoGan00.JiaoD == 0)
        {
            Camera.transform.Translate(Vector3.left * 1 * Time.deltaTime);
        }
        else if (YaoGan00.JiaoD == -90)
        {
            Camera.transform.Translate(Vector3.back * 1 * Time.deltaTime);
        }
    }
    public void DD()
    {
        if (YaoGan00.JiaoD == -45)
        {
            Camera.transform.Translate(Vector3.right * 0.5f * Time.deltaTime);
            Camera.transform.Translate(Vector3.forward * 0.5f * Time.deltaTime);
        }
        else if (YaoGan00.JiaoD == 0)
        {
            Camera.transform.Translate(Vector3.right * 1 * Time.deltaTime);
        }
        else if (YaoGan00.JiaoD == -90)
        {
            Camera.transform.Translate(Vector3.forward * 1 * Time.deltaTime);
        }
    }
    public void SS()
    {
        if (YaoGan00.JiaoD == -45)
        {
            Camera.transform.Translate(Vector3.right * 0.5f * Time.deltaTime);
            Camera.transform.Translate(Vector3.back * 0.5f * Time.deltaTime);
        }
        else if (YaoGan00.JiaoD == -90 || YaoGan00.JiaoD == 0)
        {
            Camera.transform.Translate(Vector3.down * 1 * Time.deltaTime);
        }
    }
}
