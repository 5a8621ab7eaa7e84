/*
 * Lets the map avatar start what it last touched. OnTriggerEnter stores the tag in otag, and for
 * an "AN_Play" node also its name in GQ. The static An_Play then starts that level, sets
 * GQ_BCXS.Game for "AN_Read", or quits for "AN_Exit". Starting a level resets the shared GameKS,
 * GQ_BCXS.Game and New_Win.WinCi values, swaps the avatar for the level camera and DT's MC, and
 * shows the level controls.
 */
using UnityEngine;

/// <summary>
/// 地图角色CJ/ZMC：触碰检测和开始所触碰的内容
/// </summary>
public class ChuP_JC : MonoBehaviour
{
    public static string GQ = "";//正在玩的关卡名，如"1-2"
    public static float GameKS = 0;//游戏开始为1
    public static string otag = "";//An_Play执行的对象
    public GameObject SXJ;//关卡摄像机Game-Camera
    public static ChuP_JC DiaoYong;

    void Start()
    {
        // 失活后GameObject.Find找不到，所以保留引用
        DiaoYong = this.GetComponent<ChuP_JC>();
    }

    void OnTriggerEnter(Collider other)
    {
        // otag changes on every contact and nothing clears it on exit, so An_Play acts on the last
        // object entered. GQ keeps the previous level name when that object is not an "AN_Play"
        // node.
        otag = other.tag;
        if (otag == "AN_Play")
        {
            GQ = other.name;
        }
    }

    public static void An_Play()
    {
        if (otag == "AN_Play")
        {
            GameKS = 1;
            GQ_BCXS.Game = 0;
            New_Win.WinCi = 0;
            // 新玩家的记录里没有这一关：记入BaoC_XX，结束时才能找到关卡节点
            if (GameObject.Find("BaoC_XX").GetComponent<UnityEngine.UI.Text>().text.IndexOf("^" + GQ + "%") == -1)
            {
                // With GQ "1-1" and an empty record this appends "^1-1%"; a later start finds it
                // and adds nothing.
                GameObject.Find("BaoC_XX").GetComponent<UnityEngine.UI.Text>().text += "^" + GQ + "%";
            }
            // 保存一份失活的DT，关卡结束时SC_DT换上它，关卡可以重玩
            if (!GameObject.Find("GQ").transform.Find("ABC"))
            {
                // The copy is taken before MC is shown below, so the kept DT still has MC
                // inactive.
                GameObject ABC = Instantiate(GameObject.Find("DT"), GameObject.Find("DT").transform.position, GameObject.Find("DT").transform.rotation);
                ABC.name = "ABC";
                ABC.transform.SetParent(GameObject.Find("GQ").transform);
                ABC.SetActive(false);
            }
            DiaoYong.SXJ.SetActive(true);
            DiaoYong.gameObject.SetActive(false);
            GameObject.Find("DT").transform.Find("MC").gameObject.SetActive(true);
            foreach (string KJ in new string[] { "XZ_Xin1", "XZ_Xin2", "XZ_Xin3", "Zuo", "You", "Zu180", "JiaButton", "Button_TC", "Button_TB", "XZNub" })
            {
                GameObject.Find("Canvas").transform.Find(KJ).gameObject.SetActive(true);
            }
            XuanZ.Stay_KG = 1;
        }
        if (otag == "AN_Read")
        {
            GQ_BCXS.Game = 1;
        }
        if (otag == "AN_Exit")
        {
            Application.Quit();
        }
    }
}
