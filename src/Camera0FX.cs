/*
 * Handles the hero's trigger contacts and the prompt and dialogue state they start. Touching a
 * "CuanS" or "NPC" object stores its tag and name in the static NewCJ and Button_U and shows
 * Button_U under CaoZ_0; leaving it hides the button again. WuP_JH and WuP_JHX set and clear the
 * same state for items. A "JQTextJH" object opens a dialogue through DuiH, is hidden, and is
 * logged in HuoQu_JQ.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 主角Mc0身上：主角所在的对象（U键），物品、任务、对话的开始
/// </summary>
public class Camera0FX : MonoBehaviour
{
    public static string NewCJ = "";//"WuP_JH"物品 "CuanS"传送门 "NPC"
    public static string Button_U = "";//该对象的名字

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "CuanS" || other.tag == "NPC")
        {
            NewCJ = other.tag;
            Button_U = other.name;
            GameObject.Find("CaoZ_0").transform.Find("Button_U").gameObject.SetActive(true);
        }
        // 剧情触发：开始对话，隐藏，记入HuoQu_JQ
        if (other.tag == "JQTextJH")
        {
            DuiH(other.name);
            other.gameObject.SetActive(false);
            Scene scene = SceneManager.GetActiveScene();
            Text JQ = GameObject.Find("HuoQu_JQ").GetComponent<Text>();
            // HuoQu_JQ holds "scene&name," groups. A new name goes straight after its scene's
            // marker: "SM1&A," followed by touching B in SM1 gives "SM1&B,A,". The first name in a
            // scene is put at the front.
            if (JQ.text.IndexOf(scene.name + "&") == -1)
            {
                JQ.text = scene.name + "&" + other.name + "," + JQ.text;
            }
            else
            {
                string[] huoQu = JQ.text.Split(new string[] { scene.name + "&" }, System.StringSplitOptions.None);
                JQ.text = huoQu[0] + scene.name + "&" + other.name + "," + huoQu[1];
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "CuanS" || other.tag == "NPC")
        {
            WuP_JHX();
        }
    }
    public static void WuP_JH(string name)
    {
        NewCJ = "WuP_JH";
        Button_U = name;
        GameObject.Find("CaoZ_0").transform.Find("Button_U").gameObject.SetActive(true);
    }
    public static void WuP_JHX()
    {
        NewCJ = "";
        GameObject.Find("CaoZ_0").transform.Find("Button_U").gameObject.SetActive(false);
    }
    public static void RW_JH(string name)
    {
        RW_C.RW_Read(name);
    }
    public static void DuiH(string name)
    {
        GameObject.Find("DuiHua").GetComponent<Text>().text = name;
        DuiHuaK.DHText();
        GameObject.Find("DuiHua").GetComponent<Animator>().Play("DHRu1");
    }
}
