using UnityEngine;

public class QX_Bianse : MonoBehaviour
{
    float PayF_0 = 0;//本方块已执行的重力请求
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // PayF is a gravity request: 1 enables, -1 disables. Each QX_Bianse object carries out a
        // request once and remembers it in PayF_0, so every such object switches.
        if (XuanZ.PayF!=PayF_0){
            if (XuanZ.PayF==1){
                transform.gameObject.GetComponent<Rigidbody>().useGravity=true;
                PayF_0=XuanZ.PayF;
            }else
            if (XuanZ.PayF==-1){
                transform.gameObject.GetComponent<Rigidbody>().useGravity=false;
                PayF_0=XuanZ.PayF;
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
