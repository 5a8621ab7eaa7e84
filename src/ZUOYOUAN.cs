/*
 * Relays UI button clicks to XuanZ's static methods and shows or hides four Canvas children (Zuo,
 * You, Zu180, Button_TB) together. XZUIif hides them only when the XZNub text parses to a number
 * above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUOYOUAN : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void XQ()
    {
        XuanZ.XQ();
    }
    public void XE()
    {
        XuanZ.XE();
    }
    public void XQ2()
    {
        XuanZ.XQ2();
    }
    public void XZUIif()
    {
        // float.Parse throws on empty or non-numeric text and reads the number by the current
        // culture.
        if (float.Parse(GameObject.Find("XZNub").GetComponent<Text>().text) > 0)
        {
            XZUI_false();
        }
    }
    public static void XZUI_true()
    {
        // transform.Find is used because it reaches inactive children, which GameObject.Find
        // skips.
        GameObject.Find("Canvas").transform.Find("Zuo").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("You").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Zu180").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Button_TB").gameObject.SetActive(true);
    }
    public void XZUI_false()
    {
        GameObject.Find("Canvas").transform.Find("Zuo").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("You").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("Zu180").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("Button_TB").gameObject.SetActive(false);
    }
}
