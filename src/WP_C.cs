/*
 * Builds a 4-by-4 grid of sixteen inventory slot buttons and keeps them in step with an inventory
 * stored as text in BaoCun/BeiBao, with the entry count in BaoCun/BeiBao/BeiBao_Nub. Each entry is
 * a line "&index,Name,count\n", and the indexes run from 1 up to that count. WP_HD adds one of an
 * item, and WP_CC removes one and renumbers the later lines when an entry disappears. WP_JC
 * redraws the slots from the text; WP_CC redraws on its own, but WP_HD does not. JH_WP2 and WP_NR
 * read item details from the BaoCun/WuPText text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WP_C : MonoBehaviour
{
    /// <summary>
    /// Template that is cloned for every slot; the first slot sits exactly at its position.
    /// </summary>
    public Button WuPK_0;     //物品的 克隆体
    public GameObject WP_Kuan;    //物品框
    /// <summary>
    /// Distance between neighbouring slots, set in Start from the screen width.
    /// </summary>
    public float WuPK_0_JL; //物品克隆体距离
    // Start is called before the first frame update
    void Start()
    {
        // Screen.width and 14 are both ints, so the division truncates before the result becomes a
        // float; a screen 1920 pixels wide gives a spacing of 137.
        WuPK_0_JL = Screen.width / 14;        //根据分辨率计算距离
        for (int a = 1; a <= 16; a++)
        {
            int b = a - 1;
            Button ButtonYY = Instantiate(WuPK_0, WuPK_0.transform.position, WuPK_0.transform.rotation);

            // b runs from 0 to 15; b % 4 picks the column and b / 4 the row, and rows go downward.
            // For a = 6, b = 5 gives column 1, row 1, one spacing right of the template and one
            // below it.
            ButtonYY.transform.position = new Vector3(WuPK_0.transform.position.x + (b % 4) * WuPK_0_JL, WuPK_0.transform.position.y - (b / 4) * WuPK_0_JL, WuPK_0.transform.position.z);     //克隆体位置改变
            // WP_JC and WP_NR find the slots by these names, so they must stay "WP_" followed by 1
            // to 16.
            ButtonYY.name = "WP_" + a;      //名字改变
            ButtonYY.transform.SetParent(WP_Kuan.transform);    //进入物品框
            // SetParent keeps the world transform, which can leave a local scale other than 1
            // under the frame; this line sets it back to 1.
            ButtonYY.transform.localScale = new Vector3(1f, 1f, 1f);        //大小不变
        }
        GameObject.Find("WP_K/WP_Kuan/WP_0").SetActive(false);
        // Fills the new slots from the stored inventory as soon as they exist.
        WP_JC(1);
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// 拾取物品
    /// </summary>
    /*----------------------------------------------------------------------------------查看物品------------------------------------------------------------------*/
    public static void JH_WP2(string WP_Name)      //拾取物品
    {

        // Takes the text before the first ",Name", so it ends just before the name inside the
        // item's own line.
        string a = GameObject.Find("BaoCun/WuPText").GetComponent<Text>().text.Split(new string[] { "," + WP_Name }, StringSplitOptions.None)[0];
        // Keeps the text from the last newline on, so AA begins with that newline. When no newline
        // comes before the name, LastIndexOf gives -1 and Substring throws.
        string AA = a.Substring(a.LastIndexOf("\n"));
        // Takes the text after the first "Name,". When the name does not occur, index 1 does not
        // exist and this throws IndexOutOfRangeException.
        string b = GameObject.Find("BaoCun/WuPText").GetComponent<Text>().text.Split(new string[] { WP_Name + "," }, StringSplitOptions.None)[1];

        // Because AA starts with a newline, field 0 is the line's first field and field 1 is its
        // second.
        GameObject.Find("CaoZ_0/WP_K2/NameText").GetComponent<Text>().text = AA.Split(',')[1];
        GameObject.Find("WP_K2/WP_K_3png").GetComponent<Image>().sprite = Resources.Load<Sprite>("WuP/" + WP_Name);         //物品P替换
        // The first field after the name becomes the panel's content text.
        GameObject.Find("CaoZ_0/WP_K2/NRText").GetComponent<Text>().text = b.Split(',')[0];
        GameObject.Find("CaoZ_0/WP_K2").GetComponent<Animator>().Play("WP_K20");

    }
    /*-------------------------------------------------------------------增/减/拾取物品--------------------------------------------------------------*/

    /// <summary>
    /// 增加物品
    /// </summary>
    /// <param name="WP_Name"></param>
    public static void WP_HD(string WP_Name)      //Hun搭物品
    {
        // The name is matched between its commas, so a name inside another one is not taken for it.
        if (GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.IndexOf("," + WP_Name + ",") == -1)         //新物品
        {

            // The stored item count goes up by one, and the new count is also the new entry's index.
            GameObject.Find("BaoCun/BeiBao/BeiBao_Nub").GetComponent<Text>().text = (float.Parse(GameObject.Find("BaoCun/BeiBao/BeiBao_Nub").GetComponent<Text>().text) + 1).ToString();
            Text XText = GameObject.Find("BaoCun/BeiBao").GetComponent<Text>();
            // The new line is appended as "&count,Name,1\n"; with two entries already present,
            // adding Rope gives "&3,Rope,1\n". The else branch below and WP_JC depend on this
            // trailing newline.
            XText.text = XText.text + "&" + GameObject.Find("BaoCun/BeiBao/BeiBao_Nub").GetComponent<Text>().text + "," + WP_Name + ",1\n";
        }
        else        //旧物品
        {
            // a is everything before the entry's ",Name," and still ends with its "&index"; b is
            // everything after it, starting with the count.
            string a = GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.Split(new string[] { "," + WP_Name + "," }, StringSplitOptions.None)[0];

            string b = GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.Split(new string[] { "," + WP_Name + "," }, StringSplitOptions.None)[1];

            // d keeps the newline after the count and every later line, so rebuilding the text
            // from a, the name, the new count and d leaves the rest of the list unchanged.
            string d = b.Substring(b.IndexOf("\n"));

            // The count is the text between ",Name," and the next newline.
            string e = GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.Split(new string[] { "," + WP_Name + "," }, StringSplitOptions.None)[1].Split(new string[] { "\n" }, StringSplitOptions.None)[0];
            // Example: "&2,Rope,4\n&3,..." becomes "&2,Rope,5\n&3,...". The count is parsed as a
            // float and written back with its ToString.
            GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text = a + "," + WP_Name + "," + ((float.Parse(e) + 1) + d);
        }
    }
    /// <summary>
    /// Removes one TonHGS_Book, adds one TonHGS_Book2 and redraws the first page. WP_CC redraws
    /// before the add, so this last redraw is what shows the added item.
    /// </summary>
    public void cse222222222222222222222()
    {
        WP_CC("TonHGS_Book");
        WP_HD("TonHGS_Book2");
        WP_JC(1);
    }
    /// <summary>
    /// 减少物品
    /// </summary>
    /// <param name="WP_Name"></param>
    public static void WP_CC(string WP_Name)      //cai除物品
    {


        // If the name is not in the list, nothing changes, but the slots are still redrawn at the
        // end.
        if (GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.IndexOf("," + WP_Name + ",") != -1)     //有
        {
            string a = GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.Split(new string[] { "," + WP_Name + "," }, StringSplitOptions.None)[0];
            string b = GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.Split(new string[] { "," + WP_Name + "," }, StringSplitOptions.None)[1];
            // c is the text after the last "&" before the name, which is this entry's index.
            string c = a.Substring(a.LastIndexOf('&') + 1);
            string d = b.Substring(b.IndexOf("\n"));
            string e = GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.Split(new string[] { "," + WP_Name + "," }, StringSplitOptions.None)[1].Split(new string[] { "\n" }, StringSplitOptions.None)[0];
            // With more than one left, the count drops by one and the line is rebuilt the same way
            // WP_HD raises it.
            if (float.Parse(e) > 1)
                GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text = a + "," + WP_Name + "," + ((float.Parse(e) - 1) + d);
            else
            {
                // FF is the text before the removed line, without the newline that opened it; FF2
                // is every later line, without its leading newline.
                string FF = a.Substring(0, a.LastIndexOf("\n"));
                string FF2 = d.Substring(1);
                string G = "";
                // Runs once for each later entry, from the removed index up to but not including
                // the stored count. Each later line keeps its ",Name,count\n" and takes an index
                // one lower, so the indexes stay 1 to count with no gap.
                for (int aa = (int)float.Parse(c); aa < (int)float.Parse(GameObject.Find("BaoCun/BeiBao/BeiBao_Nub").GetComponent<Text>().text); aa++)
                {
                    G = G + "&" + aa + FF2.Substring(FF2.IndexOf(","), (FF2.IndexOf("\n") + 1 - FF2.IndexOf(",")));
                    // Drops the first line of FF2: the new string starts after the first newline
                    // and runs through the last one, which ends the text.
                    FF2 = FF2.Substring(FF2.IndexOf("\n") + 1, FF2.LastIndexOf("\n") - FF2.IndexOf("\n"));
                }
                // Example: with count 3 and "H\n&1,Sword,2\n&2,Apple,1\n&3,Gem,1\n", removing
                // Apple gives c = 2. One pass builds "&2,Gem,1\n", and the text becomes
                // "H\n&1,Sword,2\n&2,Gem,1\n".
                GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text = FF + "\n" + G;
                GameObject.Find("BaoCun/BeiBao/BeiBao_Nub").GetComponent<Text>().text = (float.Parse(GameObject.Find("BaoCun/BeiBao/BeiBao_Nub").GetComponent<Text>().text) - 1).ToString();
            }
        }
        WP_JC(1);
    }
    /// <summary>
    /// 刷新物品图标
    /// </summary>
    /// <param name="YE"></param>
    public static void WP_JC(float YE)    //秀新	面板
    {
        // Runs from YE to YE * 16; with YE = 1, the value every call here uses, it covers WP_1 to
        // WP_16, the slots Start creates.
        for (int a = (int)YE; a <= YE * 16; a++)
        {
            string f = GameObject.Find("BaoCun/BeiBao/BeiBao_Nub").GetComponent<Text>().text;
            // Slots past the stored count get the LiHui/Wu sprite and empty texts.
            if (a > (int)float.Parse(f))
            {
                GameObject.Find("WP_" + a + "/WP_PNG").GetComponent<Image>().sprite = Resources.Load<Sprite>("LiHui/Wu");          //物品P替换
                GameObject.Find("WP_" + a + "/B1").GetComponent<Text>().text = "";
                GameObject.Find("WP_" + a + "/C1").GetComponent<Text>().text = "";
            }
            else
            {
                string WP_NamePN = GameObject.Find("BaoCun/BeiBao").GetComponent<Text>().text.Split(new string[] { "\n" }, StringSplitOptions.None)[a];
                GameObject.Find("WP_" + a + "/WP_PNG").GetComponent<Image>().sprite = Resources.Load<Sprite>("WuP/" + WP_NamePN.Split(',')[1]);          //物品P替换
                GameObject.Find("WP_" + a + "/B1").GetComponent<Text>().text = WP_NamePN.Split(',')[2];
                GameObject.Find("WP_" + a + "/C1").GetComponent<Text>().text = WP_NamePN.Split(',')[1];
            }
        }
    }
    public static void WP_NR(float NUB)       //内容
    {
        // The slot's C1 text holds the item name that WP_JC wrote there, and it chooses both the
        // sprite and the record.
        string e = GameObject.Find("WP_" + NUB + "/C1").GetComponent<Text>().text;
        GameObject.Find("WP_NR/WP_PNG").GetComponent<Image>().sprite = Resources.Load<Sprite>("WuP/" + e);
        // f follows the first "Name,", and its first field goes to WP_NRText; g is the text before
        // the first occurrence of the name.
        string f = GameObject.Find("BaoCun/WuPText").GetComponent<Text>().text.Split(new string[] { e + "," }, StringSplitOptions.None)[1];
        string g = GameObject.Find("BaoCun/WuPText").GetComponent<Text>().text.Split(new string[] { e }, StringSplitOptions.None)[0];
        GameObject.Find("WP_NR/WP_NRText").GetComponent<Text>().text = f.Split(',')[0];
        // g must contain a "#" before the name, or Substring(-1) throws. h starts at that "#", so
        // field 1 is the record's second comma-separated field.
        string h = g.Substring(g.LastIndexOf("#"));
        GameObject.Find("WP_NR/WP_NRTextn").GetComponent<Text>().text = h.Split(',')[1];
    }
}
