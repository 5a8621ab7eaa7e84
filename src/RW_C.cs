/*
 * Loads a quest record from text kept in UI Text fields under BaoCun and fills up to four goal
 * slots in the RW_K panel. It later checks the backpack text against those slots. RW_Read must run
 * before RW_JC, because RW_JC reads each slot's item code from C1. The quest is completed once the
 * number of met goals equals RW_Nub, and completion spawns named trigger objects through SCJH_SC.
 */
using UnityEngine;

public class RW_C : MonoBehaviour
{public static float RW_WCS=0;
    public static float RW_Nub=0;
    public static string RW_name="";
    /// <summary>
    /// The trigger prefab, loaded by SCJH_SC: the engine forbids loading while it constructs a component.
    /// </summary>
    public static GameObject NEWGame;
    // Start is called before the first frame update
    void Start()
    {
        RW_QK();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public static void RW_Read(string RW_Name ) {
        
        RW_QK();
        // The record is everything after the first occurrence of the quest name, cut at the
        // literal two-character sequence /n rather than at a newline. Comma fields 1 to 4 give the
        // portrait sprite under Resources/LiHui, the description, the quest type and, for collect
        // quests, the goal count.
        string RW1_ztext=GameObject.Find("BaoCun/RWText").GetComponent<UnityEngine.UI.Text>().text.Split(new string[]{RW_Name},System.StringSplitOptions.None)[1];
        string RW1_text=RW1_ztext.Split(new string[]{"/n"},System.StringSplitOptions.None)[0];
        GameObject.Find("RW_K/RW_Kuan/NRText").GetComponent<UnityEngine.UI.Text>().text= RW1_text.Split(',')[2];
        GameObject.Find("RW_K/RW_Kuan/RW_01/RW_01_png").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load("LiHui/"+RW1_text.Split(',')[1], typeof(Sprite))as Sprite;
        if (RW1_text.Split(',')[3] == "收集"){
             string SJ_nub=RW1_text.Split(',')[4];
             RW_Nub=float.Parse(SJ_nub);
             RW_name=RW_Name;
             for (int i=1;i<float.Parse(SJ_nub)+1;i++){
                // Goal i's item id is the text after the i-th '#' up to '&', and its required
                // amount is the text after the i-th '&' up to '#'. For a record ending "#7&3#9&1"
                // with no earlier '#' or '&', goal 1 is item 7 needing 3 and goal 2 is item 9
                // needing 1. A1 and C1 take fields 1 and 2 of that item's WuPText entry.
                GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/A1").GetComponent<UnityEngine.UI.Text>().text=GameObject.Find("BaoCun/WuPText").GetComponent<UnityEngine.UI.Text>().text.Split(new string[]{"#"+RW1_text.Split('#')[i].Split('&')[0]},System.StringSplitOptions.None)[1].Split(',')[1];
                GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/B1").GetComponent<UnityEngine.UI.Text>().text="0/"+RW1_text.Split('&')[i].Split('#')[0];
                GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/C1").GetComponent<UnityEngine.UI.Text>().text=GameObject.Find("BaoCun/WuPText").GetComponent<UnityEngine.UI.Text>().text.Split(new string[]{"#"+RW1_text.Split('#')[i].Split('&')[0]},System.StringSplitOptions.None)[1].Split(',')[2];
             }

        }
        RW_AnPlay();
    }
    public static void RW_AnPlay() {
        GameObject.Find("RW_K/Button_RW").GetComponent<Animator>().Play("Game_An1");
    }
    public static void RW_QK() {
        for (int i=1;i<=4;i++){
            GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/A1").GetComponent<UnityEngine.UI.Text>().text="";
            GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/B1").GetComponent<UnityEngine.UI.Text>().text="";
            GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/C1").GetComponent<UnityEngine.UI.Text>().text="";
        }

        
    }
   
    public static void RW_JC(){
        RW_WCS=0;
        for (int i=1;i<=4;i++){
            string A_nub=GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/C1").GetComponent<UnityEngine.UI.Text>().text;
        // The backpack text is searched for the slot's code wrapped in commas. The owned amount is
        // the text after it, up to the next newline.
        if(GameObject.Find("BaoCun/BeiBao").GetComponent<UnityEngine.UI.Text>().text.IndexOf(","+A_nub+",") != -1){
           string B_nub=GameObject.Find("BaoCun/BeiBao").GetComponent<UnityEngine.UI.Text>().text.Split(new string[]{","+A_nub+","},System.StringSplitOptions.None)[1];
           string D_nub=B_nub.Substring(0,B_nub.IndexOf("\n"));
           GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/B1").GetComponent<UnityEngine.UI.Text>().text=D_nub+"/"+GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/B1").GetComponent<UnityEngine.UI.Text>().text.Split('/')[1];
           if (float.Parse(D_nub)>= float.Parse(GameObject.Find("RW_K/RW_Kuan/RW_"+i+"/B1").GetComponent<UnityEngine.UI.Text>().text.Split('/')[1])  ){
            RW_WCS=RW_WCS+1;
           }
           // This check sits inside the loop, so completion fires at the slot where the met count
           // first equals RW_Nub. For example, with RW_Nub 2 and both goals met, it fires on slot
           // 2.
           if( RW_WCS==RW_Nub ){
                
                
                GameObject.Find("BaoCun/Old_RW").GetComponent<UnityEngine.UI.Text>().text=RW_name+","+GameObject.Find("BaoCun/Old_RW").GetComponent<UnityEngine.UI.Text>().text;
                if (RW_name=="1~1"){
                    GameObject.Find("CuanS").transform.Find("Game1-2").gameObject.SetActive(true);
                    SCJH_SC("3^#1","JQTextJH");
                    SCJH_SC("1~2","RW_JH");
                    GameObject.Find("XiaoHM^#1").name="XiaoHM2^#1";
                }
                if (RW_name=="1~2"){
                   SCJH_SC("4^#1","JQTextJH");
               }
               if (RW_name=="1~3"){
                    GameObject.Find("CuanS").transform.Find("Game1-4").gameObject.SetActive(true);
                   SCJH_SC("11^#1","JQTextJH");
               }
               if (RW_name=="1~4"){
                   SCJH_SC("22^#1","JQTextJH");
               }
              
                // The trailing comma stops RW_name from matching any quest id above, so these
                // unlocks run once per quest loaded by RW_Read.
                RW_name=RW_name+",";
                
            }
             
           }
           
            

        }
    }
     public static void SCJH_SC(string name,string tag) {
        GameObject a = GameObject.Find("Mc/Mc0");
        NEWGame = Resources.Load("1#1", typeof(GameObject))as GameObject;
        GameObject b = GameObject.Instantiate(NEWGame, a.transform.position, a.transform.rotation);
        b.name = name;
        // Unity throws when assigned a tag that is not defined in the project's tag list, so every
        // tag passed in must exist there.
        b.tag = tag;
        b.transform.SetParent(GameObject.Find("ChuFa").transform);
    }
}
