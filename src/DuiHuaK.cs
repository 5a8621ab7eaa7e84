/*
 * Runs a scripted dialogue box. The DuiHua Text holds the current key; DHText finds the script
 * line after that key in JuQText, then sets the speaker name, both portraits, the picture, the
 * text and any choice buttons. Update types the text out through TextTX. DHNext either finishes
 * the text or moves the key to the next line. The static fields are shared by every instance, so
 * only one dialogue can run at a time, and cs blocks DHNext while choices or an ending are on
 * screen.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DuiHuaK : MonoBehaviour
{
    //文字显示速度
    static float ShuCSpeed = 10;
    /// <summary>
    /// Seconds since the current line started; DHText resets it to zero.
    /// </summary>
    static float Timer;
    /// <summary>
    /// Set to 1 when a line ends the dialogue or shows choices, which stops DHNext from advancing.
    /// </summary>
    static float cs = 0;
    /// <summary>
    /// Set to 1 by a line whose field 5 contains "结". The next line containing "完" destroys the
    /// persistent objects and clears it.
    /// </summary>
    public static float End = 0;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Advances the typewriter effect once per frame.
        TextTX();
    }

    //对话内容显示
    public static void DHText()
    {
        // Only the exact key "7^#1" triggers these WP_C calls, and they run before the line is
        // shown.
        if (GameObject.Find("DuiHua").GetComponent<Text>().text == "7^#1")
        {
            WP_C.WP_CC("XiaoHM_DanG");
            WP_C.WP_CC("XiaoHM_DanG");
            WP_C.WP_CC("XiaoHM_DanG");
            WP_C.WP_CC("XiaoHM_DanG");
            WP_C.WP_CC("XiaoHM_Jiu");
            WP_C.WP_JC(1);
           
        }
        // Finds the first place the key appears in JuQText and keeps the rest of that line. Comma
        // fields: 1 and 2 are portraits, 3 is the speaker index, 4 is the text, 5 is the control
        // field, 6 is the picture.
        string juqtext = GameObject.Find("JuQText").GetComponent<Text>().text.Split(new string[] { GameObject.Find("DuiHua").GetComponent<Text>().text }, StringSplitOptions.None)[1].Split(new string[] { "\n" }, StringSplitOptions.None)[0];
        //文字角色(左右条件语句未处理前)
        string first = juqtext.Split(',')[(int)(float.Parse(juqtext.Split(',')[3]))].Split('@')[0];

        cs = 0;
        Timer = 0;
        if (first != "主角")
        {
            // Any name other than "主角" is shown as written; that value is replaced by the first
            // comma part of MC_Name_An.
            GameObject.Find("DuiHuaK/Name").GetComponent<Text>().text = first;
        }
        else
        {
            GameObject.Find("DuiHuaK/Name").GetComponent<Text>().text = GameObject.Find("MC_Name_An").GetComponent<Text>().text.Split(',')[0];
        }
        // A "完" marker plays the exit animations and locks DHNext. If an earlier "结" line set End,
        // it also destroys the MC_Name_An, Canvas and BaoCun objects.
        if (juqtext.Split(',')[5].IndexOf("完")!=-1)
        {
            GameObject.Find("DuiHua").GetComponent<Animator>().Play("DHRu-1");
            GameObject.Find("DuiHua/LIH2").GetComponent<Animator>().Play("Chu-1");
            GameObject.Find("DuiHua/LIH1").GetComponent<Animator>().Play("Chu1");
            cs = 1;
            if (End == 1)
            {
                Destroy(GameObject.Find("MC_Name_An"));
                Destroy(GameObject.Find("Canvas"));
                Destroy(GameObject.Find("BaoCun"));
                End = 0;
            }
        }
        // A "结" marker arms End, destroys the scene objects, plays the exit animations and loads
        // the StarUI scene.
        if (juqtext.Split(',')[5].IndexOf("结") != -1){
            End = 1;
            cs = 1; Destroy(GameObject.Find("Mc"));
            Destroy(GameObject.Find("CaoZ_0"));
            Destroy(GameObject.Find("HeiBJ"));
            GameObject.Find("DuiHua").GetComponent<Animator>().Play("DHRu-1");
            GameObject.Find("DuiHua/LIH2").GetComponent<Animator>().Play("Chu-1");
            GameObject.Find("DuiHua/LIH1").GetComponent<Animator>().Play("Chu1");
            Application.LoadLevel("StarUI");
        }
        //立绘(off or 重置)
        if (juqtext.Split(',')[1] != "空")
        {
            // Portrait field format is name@sprite@overlay@animation. "MC" takes the base sprite
            // from the second comma part of MC_Name_An and adds "_" plus the overlay part.
            if (juqtext.Split(',')[1].Split('@')[1] == "MC")
            {
                GameObject.Find("DuiHua/LIH1").GetComponent<Image>().sprite = Resources.Load("LiHui/" + GameObject.Find("MC_Name_An").GetComponent<Text>().text.Split(',')[1], typeof(Sprite)) as Sprite;
                GameObject.Find("DuiHua/LIH1/LIH1-1").GetComponent<Image>().sprite = Resources.Load("LiHui/" + GameObject.Find("MC_Name_An").GetComponent<Text>().text.Split(',')[1] + "_" +  juqtext.Split(',')[1].Split('@')[2], typeof(Sprite)) as Sprite;
            }
            else
            {
                GameObject.Find("DuiHua/LIH1").GetComponent<Image>().sprite = Resources.Load("LiHui/" + juqtext.Split(',')[1].Split('@')[1], typeof(Sprite)) as Sprite;
                GameObject.Find("DuiHua/LIH1/LIH1-1").GetComponent<Image>().sprite = Resources.Load("LiHui/" + juqtext.Split(',')[1].Split('@')[2], typeof(Sprite)) as Sprite;
            }
                // The fourth '@' part names the Animator state to play.
                GameObject.Find("DuiHua/LIH1").GetComponent<Animator>().Play(juqtext.Split(',')[1].Split('@')[3]);
        }
        else
        {
            // "空" clears both layers to LiHui/Wu and plays the exit state.
            GameObject.Find("DuiHua/LIH1").GetComponent<Image>().sprite = Resources.Load("LiHui/Wu", typeof(Sprite)) as Sprite;
            GameObject.Find("DuiHua/LIH1/LIH1-1").GetComponent<Image>().sprite = Resources.Load("LiHui/Wu", typeof(Sprite)) as Sprite;
            GameObject.Find("DuiHua/LIH1").GetComponent<Animator>().Play("Chu1");
        }
        // The right portrait follows the same rules, but its exit state is "Chu-1" instead of
        // "Chu1".
        if (juqtext.Split(',')[2] != "空")
        {
            if (juqtext.Split(',')[2].Split('@')[1] == "MC")
            {
                GameObject.Find("DuiHua/LIH2").GetComponent<Image>().sprite = Resources.Load("LiHui/" + GameObject.Find("MC_Name_An").GetComponent<Text>().text.Split(',')[1], typeof(Sprite)) as Sprite;
                GameObject.Find("DuiHua/LIH2/LIH2-1").GetComponent<Image>().sprite = Resources.Load("LiHui/" + GameObject.Find("MC_Name_An").GetComponent<Text>().text.Split(',')[1] + "_" + juqtext.Split(',')[2].Split('@')[2], typeof(Sprite)) as Sprite;
            }
            else
            {
                GameObject.Find("DuiHua/LIH2").GetComponent<Image>().sprite = Resources.Load("LiHui/" + juqtext.Split(',')[2].Split('@')[1], typeof(Sprite)) as Sprite;
                GameObject.Find("DuiHua/LIH2/LIH2-1").GetComponent<Image>().sprite = Resources.Load("LiHui/" + juqtext.Split(',')[2].Split('@')[2], typeof(Sprite)) as Sprite;
            }
            GameObject.Find("DuiHua/LIH2").GetComponent<Animator>().Play(juqtext.Split(',')[2].Split('@')[3]);
        }
        else
        {
            GameObject.Find("DuiHua/LIH2").GetComponent<Image>().sprite = Resources.Load("LiHui/Wu", typeof(Sprite)) as Sprite;
            GameObject.Find("DuiHua/LIH2/LIH2-1").GetComponent<Image>().sprite = Resources.Load("LiHui/Wu", typeof(Sprite)) as Sprite;
            GameObject.Find("DuiHua/LIH2").GetComponent<Animator>().Play("Chu-1");
        }
        //显示图片
        GameObject.Find("DuiHua/TuPan").GetComponent<Image>().sprite = Resources.Load("LiHui/" + juqtext.Split(',')[6].Split('@')[0], typeof(Sprite)) as Sprite;
        //Text
        GameObject.Find("DuiHuaK/DHText").GetComponent<Text>().text = juqtext.Split(',')[4];
        //恢复亮色
        if (float.Parse(juqtext.Split(',')[3]) == 1)
        {
            GameObject.Find("DuiHua/LIH1").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObject.Find("DuiHua/LIH1/LIH1-1").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObject.Find("DuiHua/LIH2").GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
            GameObject.Find("DuiHua/LIH2/LIH2-1").GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
        }
        else if (float.Parse(juqtext.Split(',')[3]) == 2)
        {
            GameObject.Find("DuiHua/LIH2").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObject.Find("DuiHua/LIH2/LIH2-1").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObject.Find("DuiHua/LIH1").GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
            GameObject.Find("DuiHua/LIH1/LIH1-1").GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
        }
        //选项生成
        if (juqtext.Split(',')[5].IndexOf("&") != -1 && float.Parse(juqtext.Split(',')[5].Split('&')[0]) > 0)
        {
            cs = 1;
            for (int i = 1; i <= float.Parse(juqtext.Split(',')[5].Split('&')[0]); i++)
            {
                Button Bttn1B = Instantiate(GameObject.Find("DuiHua/DuiHuaK/Button_D0").GetComponent<Button>(), GameObject.Find("DuiHua/DuiHuaK/Button_D0").GetComponent<Button>().transform.position, GameObject.Find("DuiHua/DuiHuaK/Button_D0").GetComponent<Button>().transform.rotation);
                // Heights are spread over the middle of the screen. For example, with
                // Screen.height 900 and N 2: 900/2/2 = 225, so button 1 sits at 225+300 = 525 and
                // button 2 at 750.
                Bttn1B.transform.position = new Vector3(GameObject.Find("DuiHua/DuiHuaK/Button_D0").GetComponent<Button>().transform.position.x, Screen.height / 2 / float.Parse(juqtext.Split(',')[5].Split('&')[0]) * i + (Screen.height / 3), GameObject.Find("DuiHua/DuiHuaK/Button_D0").GetComponent<Button>().transform.position.z);
                // The name has to end in the option number, because DUIHUAKXX reads the text after
                // 'D'.
                Bttn1B.name = "Button_D" + i;
                Bttn1B.transform.SetParent(GameObject.Find("DuiHua/DuiHuaK").transform);
                Bttn1B.transform.localScale = new Vector3(1, 1, 1);
                // The template's DUIHUAKXX is enabled only on clones.
                Bttn1B.GetComponent<DUIHUAKXX>().enabled = true;
                Bttn1B.GetComponentInChildren<Text>().text = juqtext.Split(',')[5].Split('&')[i];
                // The path lookup works only because SetParent has already run.
                GameObject.Find("DuiHua/DuiHuaK/Button_D" + i).GetComponent<Animator>().Play("Button_0");
            }
        }
    }
    //选项删除
    public static void SCXuanX()
    {
        // This looks up the line by the current key, so it has to run before DuiHuaXuanX changes
        // that key. It destroys Button_D1 to Button_DN and keeps the template Button_D0.
        string juqtext = GameObject.Find("JuQText").GetComponent<Text>().text.Split(new string[] { GameObject.Find("DuiHua").GetComponent<Text>().text }, StringSplitOptions.None)[1].Split(new string[] { "\n" }, StringSplitOptions.None)[0];
        for (int i = 1; i <= float.Parse(juqtext.Split(',')[5].Split('&')[0]); i++)
        {
            Destroy(GameObject.Find("DuiHuaK/Button_D" + i));
        }
    }
    //对话更新文本
    public static void TextTX()
    {
        if (GameObject.Find("DuiHuaK/DHText-1").GetComponent<Text>().text != GameObject.Find("DuiHuaK/DHText").GetComponent<Text>().text)
        {
            // Shows the first ShuCSpeed×Timer characters; for example, 0.35 s gives 3 characters.
            // The check stops once the whole text is shown.
            GameObject.Find("DuiHuaK/DHText-1").GetComponent<Text>().text = GameObject.Find("DuiHuaK/DHText").GetComponent<Text>().text.Substring(0, Mathf.Min((int)(ShuCSpeed * Timer), GameObject.Find("DuiHuaK/DHText").GetComponent<Text>().text.Length));
            Timer += Time.deltaTime;
        }
    }
    public void DHNext()
    {
        // The first click reveals the whole text at once; a click after that moves on to the next
        // line.
        if (cs == 0)
        {
            if (GameObject.Find("DuiHuaK/DHText-1").GetComponent<Text>().text != GameObject.Find("DuiHuaK/DHText").GetComponent<Text>().text)
            {
                GameObject.Find("DuiHuaK/DHText-1").GetComponent<Text>().text = GameObject.Find("DuiHuaK/DHText").GetComponent<Text>().text;
            }
            else if(GameObject.Find("DuiHuaK/DHText-1").GetComponent<Text>().text == GameObject.Find("DuiHuaK/DHText").GetComponent<Text>().text)
            {
                // One is added to the number after '#', so "3^#4" becomes "3^#5".
                GameObject.Find("DuiHua").GetComponent<Text>().text = GameObject.Find("DuiHua").GetComponent<Text>().text.Split('#')[0] + "#" + (float.Parse(GameObject.Find("DuiHua").GetComponent<Text>().text.Split('#')[1]) + 1);
                DHText();
                Timer = 0;
            }
        }
    }
}
