/*
 * Button_WP0 takes the number after '_' in this object's name. If WP_number/C1 has text, it plays
 * RW_NR00 and passes that number to WP_C.WP_NR after 0.5 seconds.
 */
using UnityEngine;

public class WP_An0 : MonoBehaviour {


	void Start () {
		
	}
	

	void Update () {
	}

	public void Button_WP0(){
		string WPZuoBiao0=transform.name.Split('_')[1];
		if (GameObject.Find("WP_"+WPZuoBiao0+"/C1").GetComponent<UnityEngine.UI.Text>().text!="") {
			Invoke("ShowWordWP",0.5f);
			GameObject.Find("WP_K/WP_NR").GetComponent<Animator>().Play("RW_NR00");
		}
	}
	public void ShowWordWP(){
		WP_C.WP_NR(float.Parse(transform.name.Split('_')[1]));
	}
}
