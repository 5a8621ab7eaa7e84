/*
 * Restores a scene from save data held in Text components under BaoCun. Start first re-enables the
 * ShadowProjector on TouYin. If Old_CJ is not empty, it then enables or disables objects under
 * CuanS and ChuFa according to substrings of Old_RW, XuanX_Old and BeiBao, and the scene name
 * decides which checks apply. It then plays the fade-in and moves Mc/Mc0 to the object named by
 * the first comma field of Old_CJ. WP_Kou runs in every case and hides the items and story
 * triggers listed for this scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// 通用读档程序第二步：玩家
public class NewCJ : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Camera0FX.NewCJ = "";
        Camera0FX.WuP_JHX();
        // Disabling and then enabling the component runs its OnDisable and OnEnable handlers again
        // in this scene.
        GameObject.Find("TouYin").GetComponent<ShadowProjector>().enabled = false;
        GameObject.Find("TouYin").GetComponent<ShadowProjector>().enabled = true;

        // 读取是否通关
        if (GameObject.Find("BaoCun/Old_CJ").GetComponent<Text>().text != "")
        {
            // 检察否通过此关
            Scene scene = SceneManager.GetActiveScene();
            // Save tokens are matched as plain substrings. Where a trailing comma is part of the
            // token, it stops a match inside a longer token, so 1~2, does not match 1~20,.
            if (GameObject.Find("BaoCun/Old_RW").GetComponent<Text>().text.IndexOf("1~2,") != -1)
            {
                if (scene.name == "Game1-1-1")
                {
                    // transform.Find reaches the inactive Game1-3 child, which GameObject.Find
                    // would not.
                    GameObject.Find("CuanS").transform.Find("Game1-3").gameObject.SetActive(true);
                }
            }
            if (GameObject.Find("BaoCun/Old_RW").GetComponent<Text>().text.IndexOf("1~3,") != -1 && scene.name == "Game1-3")
            {
                GameObject.Find("CuanS").transform.Find("Game1-4").gameObject.SetActive(true);
            }
            if (GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.IndexOf("6^=7&") != -1 && scene.name == "Game1-3")
            {
                GameObject.Find("ChuFa/1~3").gameObject.SetActive(false);
            }
            if (GameObject.Find("BaoCun/Old_CJ").GetComponent<Text>().text.IndexOf("Game1-4,") != -1 && scene.name == "Game1-4")
            {
                GameObject.Find("XiaoHM4^#1").gameObject.SetActive(false);
                GameObject.Find("1~4").gameObject.SetActive(false);
                GameObject.Find("ChuFa").transform.Find("10^#1").gameObject.SetActive(true);
            }
            if (scene.name == "Game1-6" && GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.IndexOf("9^=5&1#1") == -1)
            {
                GameObject.Find("ChuFa").transform.Find("9^#1").gameObject.SetActive(true);
            }
            if (scene.name == "Game1-7" && GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.IndexOf("9^=5&1#1") != -1)
            {
                GameObject.Find("ChuFa").transform.Find("14^#1").gameObject.SetActive(true);
            }
            if (scene.name == "Game1-5" && GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.IndexOf("9^=5&1#1") != -1)
            {
                GameObject.Find("ChuFa").transform.Find("16^#1").gameObject.SetActive(true);
                // When the token appears once, splitting on it with its comma and joining the two
                // halves removes it. Later checks on this token then see it gone.
                string[] MM = GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.Split(new string[] { "9^=5&1#1," }, System.StringSplitOptions.None);
                GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text = MM[0] + MM[1];
                GameObject.Find("ChuFa").transform.Find("12^#1").gameObject.SetActive(false);
            }
            // In Game1-3 the choice tokens are tested in order with else-if, so at most one of
            // these triggers is enabled.
            if (scene.name == "Game1-3")
            {
                if (GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.IndexOf("18^=11&2#1") != -1)
                {
                    if (GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.IndexOf("Tie_Fu") != -1)
                    {
                        GameObject.Find("ChuFa").transform.Find("19^#1").gameObject.SetActive(true);
                    }
                    else
                    {
                        GameObject.Find("ChuFa").transform.Find("21^#1").gameObject.SetActive(true);
                    }
                }
                else if (GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.IndexOf("18^=11&1#1") != -1)
                {
                    GameObject.Find("ChuFa").transform.Find("20^#1").gameObject.SetActive(true);
                }
                else if (GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.IndexOf("23^=") != -1)
                {
                    GameObject.Find("ChuFa").transform.Find("24^#1").gameObject.SetActive(true);
                }
            }
            if (scene.name == "Game1-8")
            {
                if (GameObject.Find("BaoCun/Old_RW").GetComponent<Text>().text.IndexOf("1~4") == -1)
                {
                    GameObject.Find("ChuFa").transform.Find("18^#1").gameObject.SetActive(true);
                }
                else
                {
                    GameObject.Find("ChuFa").transform.Find("23^#1").gameObject.SetActive(true);

                }
            }

            // 黑色变明亮屏幕亮度
            GameObject.Find("Canvas/HeiBu").GetComponent<Animator>().Play("HeiBu02");

            // 去除角色不受控制
            End_n1();

            // 角色在旧档的位置
            GameObject.Find("Mc/Mc0").transform.position = GameObject.Find(GameObject.Find("BaoCun/Old_CJ").GetComponent<Text>().text.Split(',')[0]).transform.position;

            // 角色受控制
            End_n0();
        }
        // 获取并克隆物品->>>>物品看着是复制，其实是删除
        WP_Kou();
    }

    // Update is called once per frame
    void Update()
    {

    }
    // 获取缺失物品并删除
    public void WP_Kou()
    {
        // 获取关卡场景名
        Scene scene = SceneManager.GetActiveScene();
        // 物品复制
        string da = GameObject.Find("HuoQu_WP").GetComponent<Text>().text;
        // HuoQu_WP holds segments made of a scene name, an ampersand, comma-terminated names and
        // another ampersand. For example, Game1-3&Box,Key,& yields Box,Key,, and the loop hides
        // Box and then Key.
        if (da.IndexOf(scene.name + "&") != -1)
        {
            // 当前地图物品的集合
            string KQ_Name = da.Split(new string[] { scene.name + "&" }, System.StringSplitOptions.None)[1].Split('&')[0];

            // 物品集合长度
            while (KQ_Name.IndexOf(",") != -1)
            {
                // 物品减少
                GameObject.Find(KQ_Name.Split(',')[0]).gameObject.SetActive(false);
                // Removes the handled name and its comma. The loop ends when no comma remains, so
                // a last name without a comma is not hidden.
                KQ_Name = KQ_Name.Split(new string[] { KQ_Name.Split(',')[0] + "," }, System.StringSplitOptions.None)[1];
            }
        }
        // 剧情复制
        string da2 = GameObject.Find("HuoQu_JQ").GetComponent<Text>().text;
        // Same format as HuoQu_WP, but the names are looked up as children of ChuFa, so inactive
        // triggers are still found.
        if (da2.IndexOf(scene.name + "&") != -1)
        {
            // 当前地图剧情的集合
            string KQ_Name = da2.Split(new string[] { scene.name + "&" }, System.StringSplitOptions.None)[1].Split('&')[0];

            // 剧情集合长度
            while (KQ_Name.IndexOf(",") != -1)
            {
                // 剧情减少
                GameObject.Find("ChuFa").transform.Find(KQ_Name.Split(',')[0]).gameObject.SetActive(false);
                KQ_Name = KQ_Name.Split(new string[] { KQ_Name.Split(',')[0] + "," }, System.StringSplitOptions.None)[1];
            }
        }
    }
    //总控制角色（去除移动和黑色光）
    public void End_n1()
    {
        //碰撞框组件（场景物品检测）
        GameObject.Find("Mc/Mc0").GetComponent<CapsuleCollider>().enabled = true;
        //角色控制器（控物品检测角色）
        GameObject.Find("Mc/Mc0").GetComponent<CharacterController>().enabled = false;
    }
    //总控制角色（显示黑色光和移动）
    public void End_n0()
    {
        //碰撞框组件（场景物品检测）
        GameObject.Find("Mc/Mc0").GetComponent<CapsuleCollider>().enabled = false;
        //角色控制器（控物品检测角色）
        GameObject.Find("Mc/Mc0").GetComponent<CharacterController>().enabled = true;
    }
}
