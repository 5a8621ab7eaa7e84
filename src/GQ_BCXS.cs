/*
 * Manages this object's children whose names contain '-', showing or hiding them according to
 * static flags set elsewhere. Du counts those children into GQ_N and keeps the text before the '-'
 * in GQ_OneN. Update polls the flags, so Du_Ok 1 recounts, Game 0 hides every child after half a
 * second and Game 1 shows the children listed in the BaoC_XX text. CS01 runs once, half a second
 * after Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GQ_BCXS : MonoBehaviour
{
  public static float GQ_N = 0.0f;
  /// <summary>
  /// GQ_False and Update look children up as GQ_OneN-1 through GQ_OneN-GQ_N, so the names must
  /// follow that pattern.
  /// </summary>
  public static string GQ_OneN = "";
  /// <summary>
  /// 2 means idle, and each request is reset to 2 before it is handled so it runs once.
  /// </summary>
  public static float Game = 2f;
  public static float Du_Ok = 0.0f;

  private void Start()
  {
        this.Du();
        this.Invoke("CS01", 0.5f);
  }

  public void Du()
  {
    GQ_N = 0.0f;
    foreach (Transform tr in this.transform)
    {
      if (tr.gameObject.name.IndexOf("-") != -1)
      {
        GQ_OneN = tr.gameObject.name.Split('-')[0];
        ++GQ_N;
      }
    }
  }
  public void CS01()
  {
    if (GameObject.Find("Old_SM") && GameObject.Find("Old_SM").GetComponent<Text>().text != "")
    {
      // Skipped in scene SM4; otherwise CJ/ZMC moves to the child of GQ_OneN-11 named by the first
      // comma-separated field of Old_SM's text.
      if (SceneManager.GetActiveScene().name != "SM4" && GameObject.Find(GQ_OneN + "-11") && GameObject.Find(GQ_OneN + "-11").transform.Find(GameObject.Find("Old_SM").GetComponent<Text>().text.Split(',')[0]))
        GameObject.Find("CJ/ZMC").transform.position = GameObject.Find(GQ_OneN + "-11").transform.Find(GameObject.Find("Old_SM").GetComponent<Text>().text.Split(',')[0]).transform.position;
    }
  }
  public void GQ_False()
  {
    for (int index = 1; index <= GQ_N; ++index)
      this.transform.Find(GQ_OneN + "-" + index).gameObject.SetActive(false);
  }

  private void Update()
  {
    if (Du_Ok == 1)
    {
      Du_Ok = 0.0f;
      this.Du();
    }
    if (Game == 0)
    {
      Game = 2f;
      this.Invoke("GQ_False", 0.5f);
    }
    if (Game == 1)
    {
      Game = 2f;
      for (int index = 1; index <= GQ_N; ++index)
      {
        // A child is shown only if "^" plus its name appears in the BaoC_XX text.
        if (GameObject.Find("BaoC_XX").GetComponent<Text>().text.IndexOf("^" + GQ_OneN + "-" + index) != -1)
        {
          this.transform.Find(GQ_OneN + "-" + index).gameObject.SetActive(true);
          // The suffixes nest: "%A" enables XIN-1, "%AB" also enables XIN-2 and "%ABC" also
          // enables XIN-3.
          if (GameObject.Find("BaoC_XX").GetComponent<Text>().text.IndexOf("^" + GQ_OneN + "-" + index + "%A") != -1)
          {
            this.transform.Find(GQ_OneN + "-" + index + "/GQUI/XIN-1").gameObject.SetActive(true);
            if (GameObject.Find("BaoC_XX").GetComponent<Text>().text.IndexOf("^" + GQ_OneN + "-" + index + "%AB") != -1)
            {
              this.transform.Find(GQ_OneN + "-" + index + "/GQUI/XIN-2").gameObject.SetActive(true);
              if (GameObject.Find("BaoC_XX").GetComponent<Text>().text.IndexOf("^" + GQ_OneN + "-" + index + "%ABC") != -1)
                this.transform.Find(GQ_OneN + "-" + index + "/GQUI/XIN-3").gameObject.SetActive(true);
            }
          }
        }
      }
    }
  }
}
