/*
 * Drives the player marker. Touching a QX-tagged trigger records a respawn point and switches the
 * static colour number MC_nub to the one in the tag. Touching an FK block of the opposite colour
 * wears that block down, and touching a Guai object ends the round as a failure. Tags are split on
 * '_', and the part after the first underscore is compared with MC_nub.
 */
using UnityEngine;

public class QX_Pen : MonoBehaviour
{
    public static string MC_nub="3";
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {  
        // Leaving the ±5 square on x or y returns the marker to the last QX position stored in
        // JILU_MC, at z = -0.3.
        if (gameObject.transform.position.y < -5 || gameObject.transform.position.y > 5 || gameObject.transform.position.x < -5 || gameObject.transform.position.x > 5){
            gameObject.transform.position = new Vector3(JILU_MC.BC_XY.x, JILU_MC.BC_XY.y, -0.3f);
        }
    }

    
    void OnTriggerStay(Collider other) {
        
         if (other.tag.IndexOf("QX") != -1){
            JILU_MC.BC_XY=other.gameObject.transform.position;
            JILU_MC.BC_R=other.gameObject.transform.rotation;
            // The tag must contain an underscore. For "QX_2" the compared part is "2", and only a
            // colour different from the current one triggers the switch.
            if (other.tag.Split('_')[1]!=MC_nub){
                QQTX.KaiG=2;
                MC_BS(other.tag.Split('_')[1]);
                other.gameObject.SetActive(false);
            
                // After the switch, FK_ blocks of the new colour move to DT's z + 0.5 and all
                // other FK_ blocks to DT's z - 0.2, which separates the two groups in depth.
                foreach (Transform item in GameObject.Find("DT").transform){  
                   
                    if (item.gameObject.tag.IndexOf("FK_") != -1){
                    
                        if (item.gameObject.tag.Split('_')[1]==MC_nub){
                            item.position=new Vector3(item.position.x, item.position.y, 0.5f+item.parent.position.z);
                        }else{
                            item.position=new Vector3(item.position.x, item.position.y, -0.2f+item.parent.position.z);
                        }
                    }
                
                }




            }
           
        }
         if (other.tag.IndexOf("FK") != -1 && MC_nub!="0"){
           
            // Only colours 1 and 2 erode each other. Colour 3 never shrinks blocks, and colour 0
            // is excluded by the check above.
            if ((MC_nub=="1" && other.tag.Split('_')[1]=="2" )|| (MC_nub=="2" && other.tag.Split('_')[1]=="1" )){
                float kuan=other.gameObject.transform.localScale.y;
                float gao=other.gameObject.transform.localScale.x;
                
                
                
                
                
                
                if (other.gameObject.transform.localScale.y>0){
                    
                    
                    
                    // OnTriggerStay runs every physics step of contact. An X-named block loses
                    // 0.01 of x scale per step, and X is checked before Y; a Y-named block loses
                    // 0.01 of y scale instead. A 0.02-wide X block goes to about 0.01, then about
                    // 0, and is deactivated once a step takes it below zero.
                    if (other.name.IndexOf("X")!=-1){
                        gao=gao-0.01f;
                    }else
                    if (other.name.IndexOf("Y")!=-1){
                        kuan=kuan-0.01f;
                    }
                    if (gao<0 ||kuan<0){
                    other.gameObject.SetActive(false);
                    }else{
                    other.gameObject.transform.localScale=new Vector3(gao,kuan,1);  
                    }
                }
            }
        }
        // Hitting a Guai object queues QQTX's one-time end sequence through KaiG = 3 and shows
        // Fail on the HM panel.
        if (other.tag.IndexOf("Guai") != -1){
            QQTX.KaiG=3;
            TCGN.sb0=1;
            GameObject.Find("Canvas/HM").GetComponent<Animator>().Play("HM-1");
            GameObject.Find("Canvas/HM/DFNub").GetComponent<UnityEngine.UI.Text>().text="Fail";
        }
        
    }
    public void MC_R() {
        GameObject.Find("MC/MCC").transform.position = new Vector3(0,0,0) ;
    }

    /// <summary>
    /// Only the strings "0" to "3" are handled. Any other value leaves both the colour and MC_nub
    /// unchanged.
    /// </summary>
    public static void MC_BS(string nub) {
        if (nub=="2"){
            GameObject.Find("DT").transform.Find("MC/MCC").GetComponent<SpriteRenderer>().color=new Color(0.65f,0,0);
            MC_nub="2";
        }
        if (nub=="1"){
            GameObject.Find("DT").transform.Find("MC/MCC").GetComponent<SpriteRenderer>().color=new Color(0,0.4f,0.65f);
            MC_nub="1";
        }
        if (nub=="3"){
            GameObject.Find("DT").transform.Find("MC/MCC").GetComponent<SpriteRenderer>().color=new Color(0f,0f,0f);
            MC_nub="3";
        }
        if (nub=="0"){
            GameObject.Find("DT").transform.Find("MC/MCC").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f);
            MC_nub="0";
        }
    } 
    
   
}
