/*
 * Fades one SpriteRenderer in from fully transparent. MCJBXS or MCJBXS2 stores a scene path in
 * MinZ, sets that sprite's alpha to 0 and sets KG to 1. Each Update then raises the alpha until it
 * reaches 1, and then clears KG. KG and MinZ are static, so a second call before a fade ends moves
 * Update onto the new path.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JBCX : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Fade switch that Update reads: 1 means a fade is running and 0 means idle.
    /// </summary>
    public static float KG = 0f;
    public static string MinZ = "";

    // Update is called once per frame
    void Update()
    {
        if(KG ==1)
        {
            // If no object has the path in MinZ, KG stays 1 and the fade goes on once the object
            // exists.
            if(GameObject.Find(MinZ))
            {
                // The step is 0.01 per frame, not per second, so a fade from 0 takes about 100
                // frames.
                if(GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.a<1)
                {
                    GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color = new Color(
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.r,
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.g,
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.b,
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.a +0.01f);
                }
                else
                {
                    KG = 0f;
                }
            }
        }
    }
    public static void MCJBXS()
    {
        MinZ = "ZMC/MCC";
        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color = new Color(
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.r,
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.g,
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.b,
                        0);
        KG = 1f;
    }
    public static void MCJBXS2()
    {
        MinZ = "DT/MC/MCC";
        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color = new Color(
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.r,
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.g,
                        GameObject.Find(MinZ).GetComponent<SpriteRenderer>().color.b,
                        0);
        KG = 1f;
    }
}
