/*
 * Cycles a named float property on the renderer's shared material through floatValues, blending
 * each entry into the next over time seconds and wrapping from the last back to the first.
 */
using UnityEngine;

public class FloatPropertyChange : MonoBehaviour {

	public string propertyName;
	public float[] floatValues;
	public float time=2;
	
	private int currentIndex;
	private int nextIndex;
	private float timer;
	
	// Use this for initialization
	void Start () {
		if(floatValues==null || floatValues.Length < 2){
			Debug.Log("Need to setup floatValues array in inspector");
		}
		nextIndex = (currentIndex + 1) % floatValues.Length;
	}
	
	// Update is called once per frame
	void Update () {
		
		//increase timer
		timer += Time.deltaTime;
		if(timer > time){
			currentIndex = (currentIndex+1) % floatValues.Length; //cycle
			nextIndex = (currentIndex+1) % floatValues.Length; //cycle
			timer = 0f; //reset timer
		}
		
		// timer/time runs from 0 to about 1; for example, values 0 and 4 with timer 1 of time 2
		// give 2.
		float floatLerp = Mathf.Lerp(floatValues[currentIndex], floatValues[nextIndex], timer/time);
		// Writing sharedMaterial changes every renderer that uses this material.
		GetComponent<Renderer>().sharedMaterial.SetFloat(propertyName, floatLerp);
	}
}
