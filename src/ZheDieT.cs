/*
 * Trigger handler that, while the player jumps in a vertical mode, snaps Mc0 onto a WuTi object's
 * x (angle -90) or z (angle 0). In those modes it also reports WuP_JH and RW_JH triggers to
 * Camera0FX by object name, reading the static JiaoD and JumpJT that YaoGan00 sets.
 */
using UnityEngine;

public class ZheDieT : MonoBehaviour {
    public GameObject Mc0;
    // Start is called before the first frame update
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }
    void OnTriggerEnter(Collider other) {
        //检测转动
        if (other.tag == "WuTi") {
            //垂直向上跳动的时候
            if (YaoGan00.JiaoD == -90f && YaoGan00.JumpJT == 1f) {
                End_n1 ();
                // Only one axis is copied, so the player keeps its height and its other horizontal
                // coordinate; the CharacterController is switched off around the write.
                Mc0.transform.position = new Vector3(other.transform.position.x, Mc0.transform.position.y, Mc0.transform.position.z);
                End_n0 ();
            }
            if (YaoGan00.JiaoD == 0 && YaoGan00.JumpJT == 1f) {
                End_n1 ();
                Mc0.transform.position = new Vector3(Mc0.transform.position.x, Mc0.transform.position.y, other.transform.position.z);
                End_n0 ();
            }
        }
        //检测触发
        if (YaoGan00.JiaoD == -90f || YaoGan00.JiaoD == 0f) {
            if (other.tag == "WuP_JH") {
                Camera0FX.WuP_JH (other.name);
            }
            if (other.tag == "RW_JH") {
                Camera0FX.RW_JH (other.name);
            }

        }
    }

    void OnTriggerExit(Collider collider) {
        if (YaoGan00.JiaoD == -90f || YaoGan00.JiaoD == 0f) {
            if (collider.tag == "WuP_JH") {
                // Leaving reports only WuP_JH; RW_JH has no exit call.
                Camera0FX.WuP_JHX ();
            }
        }
    }

    public void End_n1() {
        Mc0.GetComponent<CapsuleCollider>().enabled = true;
        Mc0.GetComponent<CharacterController>().enabled = false;
    }
    public void End_n0() {
        Mc0.GetComponent<CapsuleCollider>().enabled = false;
        Mc0.GetComponent<CharacterController>().enabled = true;
    }
}
