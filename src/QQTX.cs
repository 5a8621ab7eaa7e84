/*
 * Spawns short-lived effect objects at Mc0's position under the DT parent in response to the
 * static KaiG command value, which other scripts set and Update clears after acting on it. Value 1
 * spawns a QIQ0 effect behind a 0.09-second cooldown held in KG0, value 2 spawns one QIQ1 effect,
 * and value 3 spawns QIQ1 and QIQ2, hides Mc0 and plays the HM1 animation.
 */
using UnityEngine;

public class QQTX : MonoBehaviour
{
    public GameObject KB;
    public GameObject QIQ0;
    public GameObject QIQ1;
    public GameObject QIQ2;
    public GameObject Mc0;
    public GameObject DT;
    public static float KG0=0f;
    public static float KG1=0f;
    public static float KaiG=0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (KaiG==1) {
            KaiG =0;
            // KG0 stays 1 until ShowWord runs 0.09 s later, so requests that arrive inside that
            // window are dropped, not queued.
            if (KG0==0)
            {
                KG0=1;
                SCQQTX();
                Invoke("ShowWord",0.09f);
            }
        }
        if (KaiG==2) {
            KaiG =0;
            SCQQTX2();
        }
        if (KaiG == 3)
        {
            // Setting 4 instead of 0 means no branch matches on later frames, so this end sequence
            // runs once until another script changes KaiG.
            KaiG=4;
            SCQQTX2();
            SCQQTX3();
            Mc0.SetActive(false);
            GameObject.Find("HM").GetComponent<Animator>().Play("HM1");
        }

    }
    public void SCQQTX() {
        GameObject a=Instantiate(QIQ0,Mc0.transform.position,Mc0.transform.rotation);
        // Random.Range with integer arguments excludes the upper bound, so the effect gets a
        // whole-degree Z tilt from 1 to 179.
        a.transform.localEulerAngles=new Vector3(0,0,Random.Range(1,180));
        a.transform.localScale=new Vector3(0.3f,0.3f,0.3f);
        a.transform.SetParent(DT.transform);
        // Position is set after parenting, in world space, placing the effect 0.3 below Mc0 and 5
        // units toward negative z.
        a.transform.position=new Vector3(Mc0.transform.position.x,Mc0.transform.position.y - 0.3f, Mc0.transform.position.z-5);
    }
    public void SCKBTX()
    {
        GameObject a = Instantiate(KB, Mc0.transform.position, Mc0.transform.rotation);
        a.transform.localEulerAngles = new Vector3(0, 0, 0);
        a.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
        a.transform.SetParent(DT.transform);
        a.transform.position = new Vector3(Mc0.transform.position.x, Mc0.transform.position.y+0.1f, Mc0.transform.position.z-5);
    }
    public void SCQQTX2() {
        GameObject a=Instantiate(QIQ1,Mc0.transform.position,Mc0.transform.rotation);
        a.transform.localEulerAngles=new Vector3(0,0,Random.Range(1,180));
        a.transform.localScale=new Vector3(1,1,1);
        a.transform.SetParent(DT.transform);
        a.transform.position=new Vector3(Mc0.transform.position.x,Mc0.transform.position.y,Mc0.transform.position.z-5);
    }
    public void SCQQTX3() {
        GameObject a=Instantiate(QIQ2,Mc0.transform.position,Mc0.transform.rotation);
        a.transform.localEulerAngles=new Vector3(0,0,Random.Range(1,180));
        a.transform.SetParent(DT.transform);
        a.transform.position=new Vector3(Mc0.transform.position.x,Mc0.transform.position.y,Mc0.transform.position.z-6);
    }
    public void ShowWord() {
        KG0=0;

    }
    public void ShowWord2() {
        KG1=0;

    }
    public void ShowWord_KB() {
        KB_TX.UP_nub=-KB_TX.UP_nub;

    }
}
