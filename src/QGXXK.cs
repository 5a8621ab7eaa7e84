using UnityEngine;

public class QGXXK : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only while all four objects exist; each frame it re-reads the texts and parses them
        // as floats, so non-numeric text throws here.
        if (GameObject.Find("XZNub")&& GameObject.Find("XZ_Xin3") && GameObject.Find("XZ_Xin2")&&  GameObject.Find("XZ_Xin1")){
            
            // Thresholds are checked from XZ_Xin3 down and the first one the count does not exceed
            // wins, so XZ_Xin3 holds the smallest value (three hearts, as in New_Win). Example:
            // count 2 with thresholds 4/2/1 in XZ_Xin1/2/3 lights only XZ_Xin2's Kuan.
            if (float.Parse(GameObject.Find("XZNub").GetComponent<UnityEngine.UI.Text>().text)<= float.Parse(GameObject.Find("XZ_Xin3").GetComponent<UnityEngine.UI.Text>().text)){
                GameObject.Find("XZ_Xin3").transform.Find("Kuan").gameObject.SetActive(true);
                GameObject.Find("XZ_Xin2").transform.Find("Kuan").gameObject.SetActive(false);
                GameObject.Find("XZ_Xin1").transform.Find("Kuan").gameObject.SetActive(false);
            }else
            if (float.Parse(GameObject.Find("XZNub").GetComponent<UnityEngine.UI.Text>().text)<= float.Parse(GameObject.Find("XZ_Xin2").GetComponent<UnityEngine.UI.Text>().text)){
                GameObject.Find("XZ_Xin2").transform.Find("Kuan").gameObject.SetActive(true);
                GameObject.Find("XZ_Xin3").transform.Find("Kuan").gameObject.SetActive(false);
                GameObject.Find("XZ_Xin1").transform.Find("Kuan").gameObject.SetActive(false);
            }else
            if (float.Parse(GameObject.Find("XZNub").GetComponent<UnityEngine.UI.Text>().text)<= float.Parse(GameObject.Find("XZ_Xin1").GetComponent<UnityEngine.UI.Text>().text)){
                GameObject.Find("XZ_Xin1").transform.Find("Kuan").gameObject.SetActive(true);
                GameObject.Find("XZ_Xin3").transform.Find("Kuan").gameObject.SetActive(false);
                GameObject.Find("XZ_Xin2").transform.Find("Kuan").gameObject.SetActive(false);
            }else
            if (float.Parse(GameObject.Find("XZNub").GetComponent<UnityEngine.UI.Text>().text) > float.Parse(GameObject.Find("XZ_Xin1").GetComponent<UnityEngine.UI.Text>().text)){
                GameObject.Find("XZ_Xin1").transform.Find("Kuan").gameObject.SetActive(false);
                GameObject.Find("XZ_Xin3").transform.Find("Kuan").gameObject.SetActive(false);
                GameObject.Find("XZ_Xin2").transform.Find("Kuan").gameObject.SetActive(false);
            }

        }
        
       
    }
}
