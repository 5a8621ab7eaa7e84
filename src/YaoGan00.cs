/*
 * Turns on-screen joystick drags, UI buttons and a few keys into movement, jump, crouch and
 * view-angle changes for the Mc0 character, and runs scene, item and NPC actions for a context
 * button. LongPress starts and ends a drag. Update222 turns the pointer offset into W/A/S/D calls,
 * then polls keys through WASD(""). WASD moves Mc0 along its local axes, turns and animates the
 * Mc0_1 and Mc0_2 models, and spawns balloons via SC_QIQTX. The statics JiaoD, JumpJT, QIQ1 and
 * moveSpeed are shared by all instances, and JiaoD moves among -45, -90 and 0 only through
 * UPDOWN_90 and UPDOWN_0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class YaoGan00 : MonoBehaviour
{

    //-----------------------移动--------------------
    public string ChangAn = "";//长按组件
    public float UIR = 60;//UI虚拟圆半径，需注意缩放比例
    /// <summary>
    /// Only -45, -90 and 0 are used. -45 is the non-vertical mode where W and S move, and the other
    /// two are vertical modes that block W and S.
    /// </summary>
    public static float JiaoD = -45f;//角度
    public static float moveSpeed = 2f;//移动速度
    /// <summary>
    /// A jump sets it to 1, and nothing in this class sets it back; while it is 1, no run animation
    /// plays and QIQ1 stops growing.
    /// </summary>
    public static float JumpJT = 0f;//0=物理 1=已跳跃  跳跃
    public float JumpF = 250f;//跳跃力度
    public static float QIQ1 = 0f;//气球大小
    /// <summary>
    /// Zero or less disables the timeout in Update222.
    /// </summary>
    public float Ping;//长按超时
    public GameObject YaoG01;//摇杆组件


    /// <summary>
    /// Unity calls this every frame, but it does nothing; the drag logic in Update222 runs only
    /// when something calls it.
    /// </summary>
    void Update()
    {

    }
    public void Update222()
    {
        if (IsStart)
        {
            // With Ping 0.5 and a press at time 10, the first call after time 10.5 clears the
            // flags.
            if (Ping > 0 && LastTime > 0 && Time.time - LastTime > Ping)
            {
                IsStart = false;
                LastTime = 0;
            }
        }
        if (ChangAn == "长按开始")
        {
            // cz and xd are the pointer's offset from the parent, which is the joystick's centre.
            float cz = Input.mousePosition.x - transform.parent.position.x;
            float xd = Input.mousePosition.y - transform.parent.position.y;
            float c = cz * cz + xd * xd;
            // c is the squared distance, compared with 60 squared so no square root is needed; the
            // literal 60 here and below does not read UIR.
            if (c < 3600)//UIR * UIR
            {

                transform.position =
                    new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            }
            else
            {
                // Outside the radius, the knob stays on it in the drag's direction: 60 * offset /
                // √c on each axis. For a drag 80 right and 0 up, x = 60 and y = 0. For 100 right
                // and 100 up, the knob lands at (42.4, 42.4).
                transform.position = new Vector2(
              60 / Mathf.Sqrt(c) * cz
              + transform.parent.position.x,
              60 / Mathf.Sqrt(c) * xd
              + transform.parent.position.y
              );
            }
            // Each axis is tested on its own, so a diagonal drag makes two WASD calls in one
            // frame, and a pointer exactly level with the centre makes no vertical call.
            if (Input.mousePosition.y > transform.parent.position.y)
            {
                
                WASD("W");
            }
            if (Input.mousePosition.y < transform.parent.position.y)
            {
              
                WASD("S");
            }
            if (Input.mousePosition.x < transform.parent.position.x)
            {
              
                WASD("A");
            }
            if (Input.mousePosition.x > transform.parent.position.x)
            {
           
                WASD("D");
            }
        }
        // This runs on every call, drag or not, so Space, K, E and Q are polled each time
        // Update222 runs.
        WASD("");
    }

    bool IsStart;
    float LastTime;
    /// <summary>
    /// A release ends a drag that is going, also one held past the Ping timeout, which clears
    /// IsStart and LastTime only.
    /// </summary>
    public void LongPress(bool bStart)
    {
        IsStart = bStart;
        if (IsStart)
        {
            LastTime = Time.time;
            ChangAn = "长按开始";
        }
        else
        {
            if (ChangAn == "长按开始")
            {
                LastTime = 0;
                ChangAn = "";
                // Snaps the knob back to the centre of its parent; a release with no drag under
                // way leaves the knob where it is.
                transform.position =
            new Vector2(transform.parent.position.x, transform.parent.position.y);
            }

        }
    }

    //---------------------------------------以下为键盘方法 已经开发-------------------
    //--------------------------------------------以下都是按钮情报----------------

    //WASD方向键
    //按钮 非上下45度的W按钮  不按方向键false
    public void WASD(string Shu)
    {
        //非垂直模式
        if (JiaoD != 0 && JiaoD != -90f)
        {
            //往上走键
            if (Shu == "W")
            {
                //行走速度
                Mc0.transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
                //向下贴地
                Mc0.transform.Translate(Vector3.down * moveSpeed / 4 * Time.deltaTime);
                //执行气球U型跟随
                SC_QIQTX();
            }
            //按下S键 ，把玩家往后方向 朝哪个方向就往哪个方向移动
            if (Shu == "S")
            {
                // Translate uses Mc0's local axes, so S walks backward relative to where Mc0
                // faces: with moveSpeed 2 at 50 fps, that is 0.04 units back and 0.01 down per
                // call.
                Mc0.transform.Translate(Vector3.back * moveSpeed * Time.deltaTime);
                Mc0.transform.Translate(Vector3.down * moveSpeed / 4 * Time.deltaTime);
                SC_QIQTX();
            }
        }
        //A键 向左移动
        if (Shu == "A")
        {
            Mc0.transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
            // A sets both models' yaw to JiaoD and D sets it to JiaoD - 180, so in mode -45 left
            // faces -45 and right faces -225; Mc0 itself is not turned.
            Mc0_1.transform.rotation = Quaternion.Euler(0, JiaoD, Mc0.transform.rotation.y);
            Mc0_2.transform.rotation = Quaternion.Euler(0, JiaoD, Mc0.transform.rotation.y);
            Mc0.transform.Translate(Vector3.down * moveSpeed / 4 * Time.deltaTime);

        }
        //D键 向右侧移动
        if (Shu == "D")
        {
            Mc0.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
            Mc0_1.transform.rotation = Quaternion.Euler(0, JiaoD - 180, Mc0.transform.rotation.y);
            Mc0_2.transform.rotation = Quaternion.Euler(0, JiaoD - 180, Mc0.transform.rotation.y);
            Mc0.transform.Translate(Vector3.down * moveSpeed / 4 * Time.deltaTime);
        }
        //按方向键的时候做跑步动画
        if (JumpJT == 0f)
        {
            // W and S count here only in the non-vertical mode, matching the only mode in which
            // they move.
            if (Shu == "A")
            {
                Mc0_1.Play("run");
                Mc0_2.Play("run");
                // Each run call adds 1 to QIQ1, and SC_QIQTX spawns a balloon when QIQ1 is above 0
                // and then subtracts 10. From 0, the first call spawns and leaves -9, the next
                // nine calls climb back to 0, and the tenth spawns again: one balloon per ten run
                // calls.
                QIQ1++;
                SC_QIQTX();
            }
            if (Shu == "D")
            {

                QIQ1++;
                Mc0_1.Play("run");
                Mc0_2.Play("run");
                SC_QIQTX();
            }
            if (Shu == "S" && JiaoD != 0 && JiaoD != -90f)
            {
                QIQ1++;
                Mc0_1.Play("run");
                Mc0_2.Play("run");
                SC_QIQTX();
            }
            if (Shu == "W" && JiaoD != 0 && JiaoD != -90f)
            {
                QIQ1++;
                Mc0_1.Play("run");
                Mc0_2.Play("run");
                SC_QIQTX();
            }
        }

        //J键  跳跃
        if (Shu == "J" || (Shu == "" && Input.GetKeyDown(KeyCode.Space)))
        {
            // Set before the counter check, so a jump marks the jumping state even when
            // JumpJC.JumpCc is already 0.
            JumpJT = 1f;
            SC_QIQTX();
            if (JumpJC.JumpCc > 0)
            {
                JumpJC.JumpCc--;
                SC_QIQTX();
            }
        }
        //K键 蹲
        if (Shu == "K" || (Shu == "" && Input.GetKeyDown(KeyCode.K)))
        {
            // Only Mc0_1 plays Dun. Mc0 drops at twice moveSpeed, for example 0.08 units for speed
            // 2 at 50 fps.
            Mc0_1.Play("Dun");
            Mc0.transform.Translate(Vector3.down * moveSpeed * 2 * Time.deltaTime);
            SC_QIQTX();
        }
        //垂直面操作
        if (Shu == "" && Input.GetKeyDown(KeyCode.E))
        {
            // down 90
            UPDOWN_90();
        }

        // E and Q, like Space and K above, are read only on the empty-string call. This keeps the
        // W/A/S/D calls in the same frame from repeating the action while GetKeyDown stays true
        // for that frame.
        if (Shu == "" && Input.GetKeyDown(KeyCode.Q))
        {
            // 90  down
            UPDOWN_0();
        }
    }

    //恢复跳跃按钮
    public void ShowWordCD()
    {
        // Re-enables the jump button that Button_J disabled.
        GameObject.Find("CaoZ_0/CZG0/Jump_0").GetComponent<ETCButton>().activated = true;
        GameObject.Find("CaoZ_0/CZG0/Jump_0").GetComponent<ETCButton>().enableKeySimulation = true;
    }
    public void ShowWord()
    {
        Mc0.GetComponent<Collider>().isTrigger = false;
    }
    //神经元机关
    public void ShowWordJJ()
    {
        // Lifts Mc0 by 20 times moveSpeed per second in one step: with speed 2 and a 0.02 s frame,
        // that is 0.8 units.
        Mc0.transform.Translate(Vector3.up * moveSpeed * 20 * Time.deltaTime);
    }
    public void RunStop()
    {

    }

    //调节角度  0 45 为转折点  (垂直倒V模式)
    public void UPDOWN_90()
    {
        // The modes form a line -90, -45, 0. E steps toward -90 and does nothing at -90; Q steps
        // toward 0 and does nothing at 0. Mc0's yaw follows the new JiaoD.
        if (JiaoD == -45)
        {
            // CJ90_0 is active in both vertical modes and inactive at -45.
            CJ90_0.SetActive(true);

            JiaoD = -90f;
            An1.Play("90");
            Mc0.transform.rotation = Quaternion.Euler(0, JiaoD, Mc0.transform.rotation.y);
        }
        else if (JiaoD == 0)
        {
            CJ90_0.SetActive(false);

            JiaoD = -45;
            An1.Play("-0");
            Mc0.transform.rotation = Quaternion.Euler(0, JiaoD, Mc0.transform.rotation.y);
        }
    }
    //00更新(垂直正v模式)
    public void UPDOWN_0()
    {
        if (JiaoD == -90)
        {
            CJ90_0.SetActive(false);

            JiaoD = -45;
            An1.Play("-90");
            Mc0.transform.rotation = Quaternion.Euler(0, JiaoD, Mc0.transform.rotation.y);
        }
        else if (JiaoD == -45)
        {
            CJ90_0.SetActive(true);

            JiaoD = 0;
            An1.Play("0");
            Mc0.transform.rotation = Quaternion.Euler(0, JiaoD, Mc0.transform.rotation.y);
        }
    }
    //JOSN按键 脚本事件
    public void Button_()
    {
        // Empty input moves nothing but polls the keys, like the call that ends Update222.
        WASD("");
    }
    public void Button_A()
    {
        WASD("A");
    }
    public void Button_D()
    {
        WASD("D");
    }

    public void Button_S()
    {
        WASD("S");
    }
    public void Button_W()
    {
        WASD("W");
    }

    //跳按钮
    public void Button_J()
    {
        // Invoke calls ShowWordCD by its name 0.5 s later to turn the button back on, so renaming
        // ShowWordCD stops the re-enable.
        GameObject.Find("CaoZ_0/CZG0/Jump_0").GetComponent<ETCButton>().enableKeySimulation = false;
        GameObject.Find("CaoZ_0/CZG0/Jump_0").GetComponent<ETCButton>().activated = false;
        //调函数执行事件
        Invoke("ShowWordCD", 0.5f);
        WASD("J");
    }
    //蹲动键按钮
    public void Button_K()
    {
        WASD("K");
    }


    //================================传送门感应键================================
    public void Button_U()
    {
        Scene currentScene = SceneManager.GetActiveScene();

        // Camera0FX.NewCJ picks the action and Camera0FX.Button_U names its target; the three
        // checks are independent string matches.
        if (Camera0FX.NewCJ == "WuP_JH")
        {
            // The part of Button_U before the first '#' is the item id passed to WP_C, while the
            // full string is the path used to find and hide the object.
            WP_C.WP_HD(Camera0FX.Button_U.Split('#')[0]);
            GameObject.Find(Camera0FX.Button_U).SetActive(false);
            GameObject.Find("CaoZ_0/Button_U").SetActive(false);
            WP_C.JH_WP2(Camera0FX.Button_U.Split('#')[0]);
            WP_C.WP_JC(1f);
            RW_C.RW_JC();
            JumpJC.QIQ1_JH = 1f;
            // HuoQu_WP's text records picked items as entries made of a scene name, '&' and the
            // item, each ending with ','. A scene not yet listed gets its entry prepended.
            if (GameObject.Find("HuoQu_WP").GetComponent<Text>().text.IndexOf(currentScene.name + "&") == -1)
            {
                GameObject.Find("HuoQu_WP").GetComponent<Text>().text =
                    currentScene.name + "&" + Camera0FX.Button_U + "," + GameObject.Find("HuoQu_WP").GetComponent<Text>().text;
            }
            else
            {
                // Otherwise the new item goes straight after the first "scene&": text "A&x,B&y,"
                // with scene B and item z splits into "A&x," and "y," and becomes "A&x,B&z,y,".
                string[] huoQu = GameObject.Find("HuoQu_WP").GetComponent<Text>().text.Split(new string[] { currentScene.name + "&" }, System.StringSplitOptions.None);
                GameObject.Find("HuoQu_WP").GetComponent<Text>().text =
                    huoQu[0] + currentScene.name + "&" + Camera0FX.Button_U + "," + huoQu[1];
            }
        }

        if (Camera0FX.NewCJ == "CuanS")
        {
            // Application.LoadLevel completes the load after this frame, so the finds below still
            // reach the current scene's objects.
            Application.LoadLevel(Camera0FX.Button_U);
            // Game1-1 appends a fixed entry at the end, while every other scene prepends its own
            // name, so Old_CJ lists the newest scene first.
            if ("Game1-1" == currentScene.name)
            {
                GameObject.Find("BaoCun/Old_CJ").GetComponent<Text>().text
                    +=
                    "Game1-1-1,";
            }
            else
            {
                GameObject.Find("BaoCun/Old_CJ").GetComponent<Text>().text =
                    currentScene.name + "," + GameObject.Find("BaoCun/Old_CJ").GetComponent<Text>().text;
            }
            //黑幕超着图层，之后BaoCun代码再覆盖
            GameObject.Find("Canvas").transform.Find("HeiBu").gameObject.SetActive(true);
            // HeiBu is reached through Canvas with transform.Find because GameObject.Find skips
            // inactive objects; once the line above activates it, the path lookup here works.
            GameObject.Find("Canvas/HeiBu").GetComponent<Animator>().Play("HeiBu01");
          
        }


        if (Camera0FX.NewCJ == "NPC")
        {
            Camera0FX.DuiH(Camera0FX.Button_U);

        }


    }

    //打开任务面板
    public void Button_RW()
    {
        GameObject.Find("CaoZ_0/RW_K").GetComponent<Animator>().Play("RW_K1");
        GameObject.Find("CaoZ_0/RW_K/Button_RW").GetComponent<Animator>().Play("Game_An-1");
    }
    //关闭任务面板
    public void Button_RWX()
    {
        GameObject.Find("CaoZ_0/RW_K").GetComponent<Animator>().Play("RW_K-1");
    }
    //打开物品面板
    public void Button_WP()
    {
        GameObject.Find("CaoZ_0/WP_K").GetComponent<Animator>().Play("WP_K1");
        GameObject.Find("CaoZ_0/WP_K/Button_WP").GetComponent<Animator>().Play("Game_An10");

        GameObject.Find("WP_K/WP_NR").GetComponent<Animator>().Play("RW_NR1");
        WP_C.WP_NR(1f);
    }
    //关闭物品面板
    public void Button_WPX()
    {
        GameObject.Find("CaoZ_0/WP_K").GetComponent<Animator>().Play("WP_K-1");
        GameObject.Find("CaoZ_0/WP_K/Button_WP").GetComponent<Animator>().Play("Game_An-10");

        GameObject.Find("WP_K/WP_NR").GetComponent<Animator>().Play("RW_NR-1");
    }
    //关闭第二物品面板
    public void Button_WPX2()
    {
        GameObject.Find("CaoZ_0/WP_K2").GetComponent<Animator>().Play("WP_K-20");

    }
    //--------------------气球U型跟随   统一执行--------------
    public GameObject QIQ0;
    public void SC_QIQTX()
    {
        // QIQ1 is static, so the spawn count is shared by every instance.
        if (QIQ1 > 0f)
        {
            // The balloon starts at Mc0's position and rotation, but the local angles set next
            // replace that rotation, so every balloon lies at 90 degrees about x at scale 2.
            GameObject qiq = Instantiate(QIQ0, Mc0.transform.position, Mc0.transform.rotation);
            qiq.transform.localEulerAngles = new Vector3(90f, 0, 0);
            qiq.transform.localScale = new Vector3(2f, 2f, 2f);
            QIQ1 -= 10;
        }
    }
    //土拨鼠
    public Animator An1;
    /// <summary>
    /// Moved by WASD, ShowWordJJ and the mode switches, and used as the spawn point for balloons.
    /// </summary>
    public GameObject Mc0;
    public GameObject Camera0;
    public Rigidbody Mc01;
    /// <summary>
    /// Mc0_1 and Mc0_2 are turned and animated together; only Mc0_1 plays the crouch.
    /// </summary>
    public Animator Mc0_1;
    public Animator Mc0_2;
    public GameObject CJ90_0;
    public GameObject Canmera0;

}
