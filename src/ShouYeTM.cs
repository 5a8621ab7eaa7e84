/*
 * Fades this sprite toward alpha 0.1 while ChuP_JC.GameKS is 1, and back toward full opacity while
 * it is 0. It steps 0.05 per frame, so a full fade takes about 18 frames, however long those
 * frames last.
 */
using UnityEngine;

public class ShouYeTM : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (ChuP_JC.GameKS==1){
            if (GetComponent<SpriteRenderer>().color.a>0.1f){
                            GetComponent<SpriteRenderer>().color=new Color(GetComponent<SpriteRenderer>().color.r,GetComponent<SpriteRenderer>().color.g,GetComponent<SpriteRenderer>().color.b,GetComponent<SpriteRenderer>().color.a-0.05f);
                        }
        }else
        if (ChuP_JC.GameKS==0){

            // No clamp is applied, so the last step can leave alpha slightly past 1.
            if (GetComponent<SpriteRenderer>().color.a<1){
                GetComponent<SpriteRenderer>().color=new Color(GetComponent<SpriteRenderer>().color.r,GetComponent<SpriteRenderer>().color.g,GetComponent<SpriteRenderer>().color.b,GetComponent<SpriteRenderer>().color.a+0.05f);      
            }
        }
        
    }
}
