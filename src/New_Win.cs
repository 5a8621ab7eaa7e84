/*
 * Ends a level when a collider whose name contains MC enters this trigger. WinCi makes the
 * sequence run once: it plays the black curtain animation, copies the score from XZNub and calls
 * Win half a second later. Win compares the score with XZ_Xin1 to XZ_Xin3 to award up to three
 * hearts. It then records the level and unlocks the next one in the BaoC_XX text, and saves that
 * text to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class New_Win : MonoBehaviour
{
    /// <summary>
    /// Gate: 0 lets the win sequence start; entry sets it to 1, and nothing here sets it back.
    /// </summary>
    public static float WinCi = 0f;// 通关黑色一值等于非1
    public Animator HM;
    public static string nextGQ = "";
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag != "ChuFa" && other.name.IndexOf("MC") != -1 && WinCi == 0)
        {
            WinCi = 1;
            GQ_BCXS.Game = 1;

            // 设置黑色幕布动画
            TCGN.sb0 = 0;
            GameObject.Find("Canvas/HM").gameObject.GetComponent<Animator>().Play("HM1");
            // Win parses this copied text as the score.
            GameObject.Find("Canvas/HM/DFNub").GetComponent<Text>().text = GameObject.Find("Canvas/XZNub").GetComponent<Text>().text;
            Invoke("Win", 0.5f);
            gameObject.transform.Find("蓝色魔法阵加血/GO1").gameObject.SetActive(true);
            gameObject.transform.Find("蓝色魔法阵加血/GO2").gameObject.SetActive(true);
            gameObject.transform.Find("蓝色魔法阵加血/GO3").gameObject.SetActive(true);
            gameObject.transform.parent.Find("MC").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Record for this level: ^, the level name, %, then one letter per heart earned, for example
    /// ^1-2%AB.
    /// </summary>
    public string BCJC = "";
    public void Win()
    {
        //B 通关
        BCJC = "^" + ChuP_JC.GQ + "%";

        // 3颗心
        if (float.Parse(GameObject.Find("Canvas/HM/DFNub").GetComponent<Text>().text) <= float.Parse(GameObject.Find("Canvas/XZ_Xin1").GetComponent<Text>().text))
        {
            // Hearts are nested: each needs the score at or below its own threshold and the
            // previous heart. For example, a score of 8 with thresholds 10, 6 and 4 gives only
            // heart A.
            GameObject.Find("Canvas/HM/DFNub").transform.Find("XIN-1").gameObject.SetActive(true);
            GameObject.Find(ChuP_JC.GQ + "/GQUI").transform.Find("XIN-1").gameObject.SetActive(true);
            // Each letter is first inserted into any existing record for this level and then added
            // to BCJC, so a replay that earns more hearts upgrades the saved record.
            CX_CF(BCJC, "A");
            BCJC += "A";
            // 3颗心
            if (float.Parse(GameObject.Find("Canvas/HM/DFNub").GetComponent<Text>().text) <= float.Parse(GameObject.Find("Canvas/XZ_Xin2").GetComponent<Text>().text))
            {
                GameObject.Find("Canvas/HM/DFNub").transform.Find("XIN-2").gameObject.SetActive(true);
                GameObject.Find(ChuP_JC.GQ + "/GQUI").transform.Find("XIN-2").gameObject.SetActive(true);
                CX_CF(BCJC, "B");
                BCJC += "B";
                // 3颗心
                if (float.Parse(GameObject.Find("Canvas/HM/DFNub").GetComponent<Text>().text) <= float.Parse(GameObject.Find("Canvas/XZ_Xin3").GetComponent<Text>().text))
                {
                    GameObject.Find("Canvas/HM/DFNub").transform.Find("XIN-3").gameObject.SetActive(true);
                    GameObject.Find(ChuP_JC.GQ + "/GQUI").transform.Find("XIN-3").gameObject.SetActive(true);
                    CX_CF(BCJC, "C");
                    BCJC += "C";
                }
            }
        }
        // 保存通关
        if (GameObject.Find("BaoC_XX").GetComponent<Text>().text.IndexOf(BCJC) == -1)
        {
            // If CX_CF already upgraded an existing record to match BCJC, the exact string is
            // found and nothing is appended.
            GameObject.Find("BaoC_XX").GetComponent<Text>().text += BCJC;
            nextGQ = "";
        }

        // 保存通关后解锁下一关
        if (GameObject.Find("BaoC_XX").GetComponent<Text>().text.IndexOf("^" + ChuP_JC.GQ.Split('-')[0] + "-" + (float.Parse(ChuP_JC.GQ.Split('-')[1]) + 1) + "%") == -1)
        {
            // Unlocks the next level by adding its empty record, with the number after the dash
            // plus one; level 1-2 adds ^1-3%.
            GameObject.Find("BaoC_XX").GetComponent<Text>().text += ("^" + ChuP_JC.GQ.Split('-')[0] + "-" + (float.Parse(ChuP_JC.GQ.Split('-')[1]) + 1) + "%");
            nextGQ = "" + (float.Parse(ChuP_JC.GQ.Split('-')[1]) + 1);
        }
        PlayerPrefs.SetString("BaoC_XX", GameObject.Find("BaoC_XX").GetComponent<Text>().text);


        BCJC = "";
    }
    /// <summary>
    /// Inserts c2 right after the first occurrence of c1, unless c2 already appears in that record
    /// after it.
    /// </summary>
    public void CX_CF(string c1,string c2)
    {
        // MM[1] up to the next ^ holds the rest of this level's record. For example, with
        // ^1-2%A^1-3% saved, c1 ^1-2%A and c2 B, that part is empty, so the text becomes
        // ^1-2%AB^1-3%.
        if (GameObject.Find("BaoC_XX").GetComponent<Text>().text.IndexOf(c1) != -1)
        {
            string[] MM = GameObject.Find("BaoC_XX").GetComponent<Text>().text.Split(new string[] { c1 }, System.StringSplitOptions.None);
            if (MM[1].Split('^')[0].IndexOf(c2) == -1)
            {
                GameObject.Find("BaoC_XX").GetComponent<Text>().text = MM[0] + c1 + c2 + MM[1];
            }
        }
    }
}
