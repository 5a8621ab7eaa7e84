using UnityEngine;

public class QX_Bianse : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // PayF is a one-shot gravity request: 1 enables, -1 disables. It is consumed after the
        // first handler that sees it, so with several QX_Bianse objects only one switches.
        if (XuanZ.PayF!=0){
            if (XuanZ.PayF==1){
                transform.gameObject.GetComponent<Rigidbody>().useGravity=true;
                XuanZ.PayF=0;
            }else
            if (XuanZ.PayF==-1){
                transform.gameObject.GetComponent<Rigidbody>().useGravity=false;
                XuanZ.PayF=0;
            }

        }
        
        
    }

    void OnCollisionEnter(Collision other) {
        
         // Only tags containing "QX" with a different tag count; only a "QX_3" hit hides this
         // object.
         if (other.gameObject.tag.IndexOf("QX") != -1){
           
            if (other.gameObject.tag != transform.gameObject.tag){
               if (other.gameObject.tag == "QX_3"){
                    gameObject.SetActive(false);
               }

            }
        }
    }
}
