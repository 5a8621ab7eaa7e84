/*
 * Turns the level held by this object about its z axis in quarter or half turns, carries the
 * character MC with it, and pauses the level's physics during the turn. XQ, XQ2 and XE, which the
 * Q and E keys also call, set the target angle Jiao and the direction Jiao_N. They also swap the
 * visible XiaF marker under DT, freeze the bodies with StopFK and move the jump button away.
 * Update then rotates each frame until the angle falls inside a tolerance window. XZ_End snaps
 * both rotations, releases the bodies through PlayFK and brings the jump button back after Jump_YC
 * seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class XuanZ : MonoBehaviour
{
    /*----------控制旋转的值--------------------------*/
    public float WuC = 5;
    /// <summary>
    /// Target angle in degrees; the turn methods keep it at 0, 90, 180 or 270. The marker shown is
    /// under the cube named "Cube" plus 360 - Jiao, so 0 maps to Cube360 and 90 maps to Cube270.
    /// </summary>
    public static float Jiao = 0;
    /// <summary>
    /// "Q" while turning up and "E" while turning down; any other value, including the "0" that
    /// XZ_End sets, stops Update from rotating.
    /// </summary>
    public static string Jiao_N;
    public GameObject MC;
    public float Jump_YC = 0.5f;//旋转结束后，隔几秒启动跳跃按钮

    /*----------储存旋转对象的值-------------*/
    public static float X_nub = 0;
    public static float Y_nub = 0;
    public static float Q_nub = 0;
    public static float G_nub = 0;

    /// <summary>
    /// PlayFK adds one and shows the result, so the delayed call from Stay makes the display read 0
    /// at the start, and each finished turn then adds one.
    /// </summary>
    public static float XZ_nub = -1;//统计旋转次数（开局为0，旋转后加一）
     /*------勿动的值---------------------*/
    public static float Stay_KG = 0;//控制Stay()只执行一次的开关
    /// <summary>
    /// At 1 the scale grows toward 1; at -1 it shrinks toward 0.01, in both cases at one unit per
    /// second. Any other value leaves the scale alone.
    /// </summary>
    public static float FDSX = 1;//控制执行缩放的开关
    /// <summary>
    /// StopFK sets it to -1 and PlayFK sets it to 1; nothing in this class reads it.
    /// </summary>
    public static float PayF = 1;//控制地面物体刚体是否动（1为运动，-1为不动）

    /// <summary>
    /// Multiplies the base rate of 90 degrees per second: 1.5 gives 135 degrees per second, so a
    /// quarter turn takes about 0.67 s.
    /// </summary>
    public static float speed = 1.5f;//控制旋转速度

    /// <summary>
    /// 记录回退和跳跃的次数
    /// AorD 储存角色朝向 1为面向0 -1为背向0
    /// </summary>
    public static float AorD = 1;
    /// <summary>
    /// When it is nonzero at the end of a turn, TB handles it once and sets it back to 0.
    /// </summary>
    public static float HuiB = 0;
    //-----------------------------------------------------------

    public static XuanZ DiaoYong;

    // Start is called before the first frame update
    void Start()
    {
        // XZ_End schedules KaiQ_Jump through this static reference.
        DiaoYong = this.GetComponent<XuanZ>();
    }

    /// <summary>
    /// Each call adds to the four counts without clearing them first.
    /// </summary>
    public void Stay()
    {
        foreach (Transform GG in this.transform)
        {
            if (GG.gameObject.name.IndexOf("X") != -1)
            { X_nub++; }
            if (GG.gameObject.name.IndexOf("Y") != -1)
            { Y_nub++; }
            if (GG.gameObject.name.IndexOf("Q") != -1)
            { Q_nub++; }
            if (GG.gameObject.name.IndexOf("G") != -1)
            { G_nub++; }
        }
        FDSX = 1;
        StopFK();
        // Starting from 0.01 with FDSX at 1, Update grows the scale back to 1 in about a second,
        // which matches the delay before PlayFK2 releases the bodies.
        transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        JBCX.MCJBXS2();
        // Invoke calls a method by name on an instance, so PlayFK2 forwards the call to the static
        // PlayFK.
        Invoke("PlayFK2", 1);//大小归零且角色移动打断后，1秒重新运动	地面方块
        GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF").gameObject.SetActive(true);

        
    }
    // Update is called once per frame
    void Update()
    {
        // Setting Stay_KG to 1 from anywhere runs Stay on the next frame, and only once, because
        // the flag is cleared first.
        if (Stay_KG == 1)
        {
            Stay_KG = 0;
            Stay();

        }
        /*---------判断缩放状态---------------*/
        if (FDSX == 1)
        {
            if (transform.localScale.x < 1)
            {
                transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime * 1, transform.localScale.y + Time.deltaTime * 1, transform.localScale.z + Time.deltaTime * 1);

            }
        }
        else if (FDSX == -1)
        {
            if (transform.localScale.x > 0.01f)
            {
                transform.localScale = new Vector3(transform.localScale.x - Time.deltaTime * 1, transform.localScale.y - Time.deltaTime * 1, transform.localScale.z - Time.deltaTime * 1);

            }
        }
        /*---------判断旋转状态--------*/
        if (Jiao_N == "Q")
        {
            // Keeps turning until the z angle falls between Jiao - WuC and Jiao + 3 * WuC, which
            // is wider on the side an upward turn overshoots; with Jiao 90 and WuC 5, that is 85
            // to 105. eulerAngles.z lies between 0 and 360, so for Jiao 0 the window is 0 to 15.
            if (transform.rotation.eulerAngles.z < Jiao - WuC || transform.rotation.eulerAngles.z > Jiao + (WuC * 3))
            {
                gameObject.transform.Rotate(new Vector3(0, 0, 90) * speed * Time.deltaTime);
                // MC turns about its x axis at the same rate, with its sign set by AorD, and stops
                // under the same condition as the level.
                MC.gameObject.transform.Rotate(new Vector3(90, 0, 0) * AorD * speed * Time.deltaTime);
            }


            else {XZ_End(); }
        }
        else if (Jiao_N == "E")
        {
            // The downward window runs from Jiao - 3 * WuC to Jiao + WuC; with Jiao 270 and WuC 5,
            // that is 255 to 275.
            if (transform.rotation.eulerAngles.z < Jiao - (WuC * 3) || transform.rotation.eulerAngles.z > Jiao + WuC)
            {
                gameObject.transform.Rotate(new Vector3(0, 0, -90) * speed * Time.deltaTime);
                MC.gameObject.transform.Rotate(new Vector3(-90, 0, 0) * AorD * speed * Time.deltaTime);
            }
            else
            {
                XZ_End();
            }
        }
        if (Input.GetKeyDown(KeyCode.Q))
        { XQ(); }
        if (Input.GetKeyDown(KeyCode.E))
        { XE(); }
    }

    public void XZ_End()
    {
        // The jump button returns only after Jump_YC seconds; XZ_jump_off moved it away when the
        // turn began.
        DiaoYong.Invoke("KaiQ_Jump", Jump_YC);
        GameObject.Find("Canvas").transform.Find("Button_TC").gameObject.SetActive(true);
        // Snapping to exact angles removes the overshoot that the tolerance window allowed; MC
        // ends facing 90 * AorD degrees about y.
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Jiao));
        MC.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 90*AorD, 0));
        // Clearing Jiao_N stops both rotating branches in Update, so this method runs once per
        // turn.
        Jiao_N = "0";
        ZUOYOUAN.XZUI_true();
        // Releases the bodies for the new angle and adds one to the displayed turn count.
        PlayFK();


        TB();

    }

    public void YC_XS_UI() {
        ZUOYOUAN.XZUI_true();
    }
    /// <summary>
    /// 归零
    /// </summary>
    public void TB()
    {
        if (HuiB!=0)
        {
            HuiB = 0;
             Button_HuiBU.Load_Bu2();
            GameObject.Find("Canvas").transform.Find("JiaButton").GetComponent<Animator>().Play("TB_an_U-0");
        }
    }
    public static void XZ_jump_off()
    {
        // An offset of (-500, -500) moves the button's anchor away, and KaiQ_Jump restores it to
        // (80, 60).
        GameObject.Find("Canvas").transform.Find("Button jump").GetComponent<ETCButton>().anchorOffet = new Vector2(-500, -500);
    }
    public static void XQ()
    {
        // The marker under the current cube is hidden before Jiao changes, and the one under the
        // new cube is shown afterwards; both steps skip a cube or XiaF that is not found.
        if (GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF"))
        {
            GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF").gameObject.SetActive(false);
        }

        Jiao_N = "Q";
        Jiao = Jiao + 90;
        // Example: 270 + 90 reaches 360, which is stored as 0 and names Cube360.
        if (Jiao == 360) Jiao = 0;
        if (GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF"))
        {
            GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF").gameObject.SetActive(true);
        }
        StopFK();
        XZ_jump_off();
    }
    public static void XQ2()
    {
        if (GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF"))
        {
            GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF").gameObject.SetActive(false);
        }

        Jiao_N = "Q";
        Jiao = Jiao + 180;
        // A half turn: 270 + 180 = 450 becomes 90, which names Cube270. It turns in the Q
        // direction and uses the Q window.
        if (Jiao >= 360) Jiao = Jiao - 360;
        if (GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF"))
        {
            GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF").gameObject.SetActive(true);
        }
        StopFK();
        XZ_jump_off();
    }
    public static void XE()
    {
        Jiao_N = "E";
        if (GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF"))
        {
            GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF").gameObject.SetActive(false);
        }
        // Going down from 0 first lifts Jiao to 360, so 0 becomes 270 and names Cube90.
        if (Jiao == 0) Jiao = 360;
        Jiao = Jiao - 90;
        if (GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF"))
        {
            GameObject.Find("DT").transform.Find("Cube" + (360 - Jiao) + "/XiaF").gameObject.SetActive(true);
        }
        if (Jiao == 0)
            GameObject.Find("DT").transform.Find("Cube360/XiaF").gameObject.SetActive(true);
        StopFK();
        XZ_jump_off();
    }
    /// <summary>
    /// 锁死接触
    /// </summary>
    public static void StopFK()
    {
        // Q and G bodies are skipped when missing, but X1 to X_nub and Y1 to Y_nub are fetched
        // without a check and must exist under DT.
        PayF = -1;
        for (float i = 1; i <= Q_nub; i++)
        {
            if (GameObject.Find("DT/Q_" + i))
            {
                GameObject.Find("DT/Q_" + i).GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        for (int i = 1; i <= X_nub; i++)
        {
            GameObject.Find("DT").transform.Find("X" + i).gameObject.GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("DT").transform.Find("X" + i).gameObject.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeAll;
        }

        for (int i = 1; i <= Y_nub; i++)
        {
            GameObject.Find("DT").transform.Find("Y" + i).gameObject.GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("DT").transform.Find("Y" + i).gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
        for (float i = 1; i <= G_nub; i++)
        {
            if (GameObject.Find("DT/G" + i))
            {
                GameObject.Find("DT/G" + i).GetComponent<Rigidbody>().isKinematic = true;
            }
        }

        // Disabling the controller and setting the animator speed to 0 keeps MC still while the
        // level turns.
        GameObject.Find("DT/MC").GetComponent<CharacterController>().enabled = false;
        GameObject.Find("DT/MC/MCC").GetComponent<Animator>().speed = 0;
    }
    public void KaiQ_Jump() {
        GameObject.Find("Canvas").transform.Find("Button jump").GetComponent<ETCButton>().anchorOffet = new Vector2(80, 60);
    }
    public void PlayFK2()
    {
        PlayFK();
    }
    public static void PlayFK()
    {
        XZ_nub++;
        PayF = 1;
    GameObject.Find("XZNub").GetComponent<Text>().text =XZ_nub+"";
        for (float i = 1; i <= Q_nub; i++)
        {
            if (GameObject.Find("DT").transform.Find("Q_" + i))
            {
                GameObject.Find("DT").transform.Find("Q_" + i).GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        // Only one group is released: Y bodies when Jiao is 0 or 180, X bodies when it is 90 or
        // 270; the other group stays frozen from StopFK.
        if (Jiao == 0 || Jiao == 180)
        {
            for (int i = 1; i <= Y_nub; i++)
            {
                GameObject.Find("DT").transform.Find("Y" + i).gameObject.GetComponent<Rigidbody>().isKinematic = false;
               // ~FreezePositionY sets every constraint flag except FreezePositionY, so the body
               // can move only along y.
               GameObject.Find("DT").transform.Find("Y" + i).gameObject.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
            }
        }
        else if (Jiao == 90 || Jiao == 270)
        {
            for (int i = 1; i <= X_nub; i++)
            {
                GameObject.Find("DT").transform.Find("X" + i).gameObject.GetComponent<Rigidbody>().isKinematic = false;
                GameObject.Find("DT").transform.Find("X" + i).gameObject.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
            }
        }
        for (float i = 1; i <= G_nub; i++)
        {
            if (GameObject.Find("DT").transform.Find("G" + i))
            {
                GameObject.Find("DT").transform.Find("G" + i).GetComponent<Rigidbody>().isKinematic = false;
            }
        }

        GameObject.Find("DT/MC").GetComponent<CharacterController>().enabled = true;

        GameObject.Find("DT/MC/MCC").GetComponent<Animator>().speed = 1;
    }
}
