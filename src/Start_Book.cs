/*
 * Runs the title book screen: it fixes a 1440×720 window, plays the book animation from several
 * buttons, and collects a name plus a Man/WeMan choice from the YaoQH panel. When DuiHuaK.End is 1
 * on load, it picks an ending dialogue entry. That ending path waits 1.5 s for the
 * Start_Book_Play0 animation, then JieJu rewrites the DuiHua text and calls DuiHuaK.DHText.
 */
using UnityEngine;

public class Start_Book : MonoBehaviour
{    
    public Animator StBook;
    public UnityEngine.UI.Text MC_BC;
    public UnityEngine.UI.InputField MC_name;
    public string MW="Man";
    // Start is called before the first frame update
    void Start()
    {
        Screen.SetResolution(1440,720,false);
        MW="Man";
        if (DuiHuaK.End==1){
            GameObject.Find("Start_Book").GetComponent<Animator>().Play("Start_Book_Play0");
            Invoke("JieJu",1.5f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void JieJu() {

        // Markers are tested in order and the first match wins. The 19^# entry is resolved by the
        // XuanX_Old history, and later patterns are checked only when it is absent. With no match,
        // the text stays as it was before DHText runs.
        if (GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text.IndexOf("19^#")!=-1){
            if (GameObject.Find("XuanX_Old").GetComponent<UnityEngine.UI.Text>().text.IndexOf("1^=11&2#1")!=-1){
                GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text="J1^#1";
             }else{
                 GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text="J5^#1";
             }
        }else
         if (GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text.IndexOf("20^#")!=-1){
             GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text="J3^#1";
        }else
        if (GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text.IndexOf("21^#")!=-1){
             GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text="J2^#1";
        }else
        if (GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text.IndexOf("24^=11&1#5")!=-1){
             GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text="J4^#1";
        }else
        if (GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text.IndexOf("24^=11&2#9")!=-1){
             GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text="J3^#1";
        }else
        if (GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text.IndexOf("24^=11&3#5")!=-1){
             GameObject.Find("DuiHua").GetComponent<UnityEngine.UI.Text>().text="J4^#1";
        }
        DuiHuaK.DHText();
        GameObject.Find("DuiHua").GetComponent<Animator>().Play("DHRu1");
        GameObject.Find("Canvas/HeiBu0").gameObject.SetActive(false);
    
    }
    public void Statr_Book() {
        StBook.Play("Start_Book_Play");
    }
    public void Statr_Book2()
    {
        StBook.Play("Start_Book_Play");

    }
    public void Statr_Book3()
    {
        StBook.Play("Start_Book_Play");
        GameObject.Find("StartAN").SetActive(false);
        // GameObject.Find returns only active objects, so the YaoQH panel is reached through
        // Canvas's transform before it is activated.
        GameObject.Find("Canvas").transform.Find("YaoQH").gameObject.SetActive(true);
        GameObject.Find("Canvas/YaoQH").GetComponent<Animator>().Play("YaoQH_1");
        


    }
    public void YaoQH_OK(){
        UnityEngine.UI.InputField A=GameObject.Find("ShuText").GetComponent<UnityEngine.UI.InputField>();
        // Stores "name,Man" or "name,WeMan" in MC_BC. It uses the choice last made with the two
        // buttons below, or the Man default set in Start.
        MC_BC.text=A.text+","+MW;
        GameObject.Find("Canvas/YaoQH").GetComponent<Animator>().Play("YaoQH_0");
    }
    public void YaoQH_Man(){
        MW="Man";
    }
    public void YaoQH_Weman(){
        MW="WeMan";
    }
    public void YaoQH_name()
    {

    }
}
