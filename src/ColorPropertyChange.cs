/*
 * Cycles a named color property on the renderer's shared material through colorValues, blending
 * each entry into the next over time seconds and wrapping from the last back to the first.
 */
using UnityEngine;

public class ColorPropertyChange : MonoBehaviour {

	public string propertyName;
	public Color[] colorValues;
	public float time=2;

	private int currentIndex;
	private int nextIndex;
	private float timer;

	// Use this for initialization
	void Start () {
		if(colorValues==null || colorValues.Length < 2){
			Debug.Log("Need to setup colorValues array in inspector");
		}
		nextIndex = (currentIndex + 1) % colorValues.Length;
	}
	
	// Update is called once per frame
	void Update () {

		//increase timer
		timer += Time.deltaTime;
		if(timer > time){
			currentIndex = (currentIndex+1) % colorValues.Length; //cycle
			nextIndex = (currentIndex+1) % colorValues.Length; //cycle
			timer = 0f; //reset timer
		}

		// timer/time runs from 0 to about 1; for example, time 2 and timer 0.5 give a quarter
		// blend.
		Color colorLerp = Color.Lerp(colorValues[currentIndex], colorValues[nextIndex], timer/time);
		// Writing sharedMaterial changes every renderer that uses this material.
		GetComponent<Renderer>().sharedMaterial.SetColor(propertyName, colorLerp);
	}
}
