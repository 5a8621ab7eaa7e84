/*
 * Handles a click on a generated choice button: it removes the choice buttons, folds the picked
 * option into the DuiHua dialogue key, shows that line, saves the key and runs JuQ_DM on it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DUIHUAKXX : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    //选项数据
    public void DuiHuaXuanX()
    {
        DuiHuaK.SCXuanX();
        // For example, key "3^#4" and button "Button_D2" give "3^=4&2#1"; the option number is the
        // text after 'D' in the button's name.
        GameObject.Find("DuiHua").GetComponent<Text>().text = GameObject.Find("DuiHua").GetComponent<Text>().text.Split('#')[0] + "=" + GameObject.Find("DuiHua").GetComponent<Text>().text.Split('#')[1] + "&" + name.Split('D')[1] + "#1";
        DuiHuaK.DHText();
        //删除多余选项,保存
        GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text = GameObject.Find("DuiHua").GetComponent<Text>().text + "," + GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text;
        JuQ_DM();
    }
    //剧情事件触发
    public void JuQ_DM()
    {
        // Takes element 0, which is the newest key because DuiHuaXuanX prepends each one to this
        // comma list.
        string _saveTxt = GameObject.Find("BaoCun/XuanX_Old").GetComponent<Text>().text.Split(',')[0];
        if (_saveTxt == "1^=11&1#1")
        {
            WP_C.WP_CC("TonHGS_Book");
            WP_C.WP_HD("TonHGS_Book2");
            WP_C.WP_JC(1);
        }
        if (_saveTxt == "6^=7&1#1")
        {
            WP_C.WP_CC("TonHGS_Book");
            WP_C.WP_HD("TonHGS_Book2");
            WP_C.WP_JC(1);
        }
    }
}
