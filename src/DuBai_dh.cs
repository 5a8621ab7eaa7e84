/*
 * Plays a monologue through Camera0FX.DuiH only when JuQText exists and its text holds key plus
 * "^#1", as in "1-1^#1".
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡或地点的独白
/// </summary>
public class DuBai_dh : MonoBehaviour
{
    public static void DH1(string key)
    {
        // 多数关卡没有独白
        if (GameObject.Find("JuQText") && GameObject.Find("JuQText").GetComponent<Text>().text.IndexOf(key + "^#1") != -1)
        {
            Camera0FX.DuiH(key + "^#1");
        }
    }
}
