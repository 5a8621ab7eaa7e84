/*
 * WinGame plays HM-1 on Canvas/HM, runs TCGame, and calls DuBai_dh.DH1 with ChuP_JC.GQ. TCGame
 * hides in-round UI, resets XuanZ's static selection fields, and schedules SC_DT. One second
 * later, SC_DT swaps the DT object for GQ/ABC and places CJ/ZMC above the object named by
 * ChuP_JC.GQ. When sb0 is zero, WinGame also schedules TCGame2, which hides three XIN objects, and
 * Next_G, which activates the next numbered child under CJGQ-0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class TCGN : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public static float sb0;
	public void WinGame()
	{
		GameObject.Find("Canvas/HM").GetComponent<Animator>().Play("HM-1");
		if (sb0 == 0)
		{
			// Invoke delays are in seconds, so Next_G at 1.2 runs before TCGame2 at 1.5; both are
			// scheduled only while sb0 is exactly zero.
			Invoke("TCGame2", 1.5f);
			Invoke("Next_G", 1.2f);
		}
		TCGame();
		DuBai_dh.DH1(ChuP_JC.GQ);
	}
	public void TCGame()
	{
		GQ_BCXS.Game = 1;
		//判断游戏开始
		ChuP_JC.GameKS = 0f;
		GameObject.Find("Canvas").transform.Find("XZ_Xin1").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("XZ_Xin2").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("XZ_Xin3").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("Zuo").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("Zu180").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("You").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("JiaButton").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("Button_TC").gameObject.SetActive(false);
		// Transform converts to false when Find returns null, so Button_TB's text is cleared and
		// the object hidden only if it exists.
		if (GameObject.Find("Canvas").transform.Find("Button_TB"))
		{
			GameObject.Find("Canvas").transform.Find("Button_TB/TB_Text").GetComponent<Text>().text = "";
			GameObject.Find("Canvas").transform.Find("Button_TB").gameObject.SetActive(false);
		}
		// Clears XuanZ's static selection state; XZ_nub and FDSX return to -1 while the other
		// counters return to 0.
		XuanZ.X_nub = 0;
		XuanZ.Y_nub = 0;
		XuanZ.Q_nub = 0;
		XuanZ.G_nub = 0;
		XuanZ.XZ_nub = -1;
		XuanZ.Jiao = 0;
		XuanZ.Jiao_N = "";
		XuanZ.FDSX = -1;
		GameObject.Find("DT").transform.Find("MC").gameObject.SetActive(false);
		Invoke("SC_DT", 1);
	}
	public void TCG22()
	{
		New_Win.nextGQ = "";
	}
	public void TCGame2()
	{
		GameObject.Find("Canvas/HM/DFNub").transform.Find("XIN-3").gameObject.SetActive(false);
		GameObject.Find("Canvas/HM/DFNub").transform.Find("XIN-2").gameObject.SetActive(false);
		GameObject.Find("Canvas/HM/DFNub").transform.Find("XIN-1").gameObject.SetActive(false);
	}
	public void SC_DT()
	{
		GameObject.Find("Game-Camera").SetActive(false);
		Destroy(GameObject.Find("DT"));
		GameObject.Find("GQ").transform.Find("ABC").gameObject.SetActive(true);
		// The activated GQ/ABC is renamed DT, so later lookups by the name DT resolve to it.
		GameObject.Find("GQ/ABC").name = "DT";
		GameObject.Find("CJ").transform.Find("ZMC").gameObject.SetActive(true);
		// Puts ZMC one unit above the object named by ChuP_JC.GQ.
		GameObject.Find("CJ").transform.Find("ZMC").transform.position = new Vector3(GameObject.Find(ChuP_JC.GQ).transform.position.x, GameObject.Find(ChuP_JC.GQ).transform.position.y + 1, GameObject.Find(ChuP_JC.GQ).transform.position.z);

		GameObject.Find("Canvas/XZNub").GetComponent<Text>().text = "0";
		GameObject.Find("Canvas").transform.Find("XZNub").gameObject.SetActive(false);
		JBCX.MCJBXS();

		if (New_Win.nextGQ != "")
		{
			// Keeps BaoC_XX text from the last "^prefix-" marker on and splits on '-'. For
			// example, GQ "A-3" with text "..^A-4%x" gives TJT0[1] "4%x", so object "A-4" plays
			// GQCX01.
			string[] TJT0 = GameObject.Find("BaoC_XX").GetComponent<Text>().text.Remove(0, GameObject.Find("BaoC_XX").GetComponent<Text>().text.LastIndexOf("^" + ChuP_JC.GQ.Split('-')[0] + "-")).Split('-');

			GameObject.Find(ChuP_JC.GQ.Split('-')[0] + "-" + TJT0[1].Split('%')[0]).gameObject.GetComponent<Animator>().Play("GQCX01");
		}
	}
	public void Next_G()
	{
		// For GQ "A-3" this looks for child "A-4" under CJGQ-0; float.Parse needs the part after
		// '-' to be numeric.
		if (GameObject.Find("CJGQ-0").transform.Find(ChuP_JC.GQ.Split('-')[0] + "-" + (float.Parse(ChuP_JC.GQ.Split('-')[1]) + 1)))
		{
			GameObject.Find("CJGQ-0").transform.Find(ChuP_JC.GQ.Split('-')[0] + "-" + (float.Parse(ChuP_JC.GQ.Split('-')[1]) + 1)).gameObject.SetActive(true);
		}
	}
}
