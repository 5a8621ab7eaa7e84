/*
 * Each LateUpdate plays the Jump state on both animators while the controller is in the air, and
 * sets YaoGan00.JumpJT to 0 once it is grounded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class newJump : MonoBehaviour
{
    public CharacterController cc;
    public Animator anim;
    public Animator anim2;
    public GameObject QIQ0;
    public GameObject Mc0;
    // Start is called before the first frame update
    void Start()
    {
    }
    private void LateUpdate()
    {
        if (!cc.isGrounded)
        {
            anim.Play("Jump");
            anim2.Play("Jump");
        }
        else
        {
            YaoGan00.JumpJT = 0;
        }
    }
}
