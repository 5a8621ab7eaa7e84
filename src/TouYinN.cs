using UnityEngine;

public class TouYinN : MonoBehaviour {
	public GameObject Mc0;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Only untagged colliders get a ShadowReceiver, and only while they are inside. The path
	/// lookup needs the collider to have a parent.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.tag=="Untagged") {
			GameObject.Find(other.transform.parent.name+"/"+other.name).AddComponent<ShadowReceiver>();
		}
	}
	void OnTriggerExit(Collider other){
		if (other.tag=="Untagged") {
			Destroy(GameObject.Find(other.transform.parent.name+"/"+other.name).GetComponent<ShadowReceiver>());
		}
	}
}
