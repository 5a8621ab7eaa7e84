using UnityEngine;

public class SpinY : MonoBehaviour
{
	public float rotationSpeed;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// World space keeps the spin about global Y even when the object is tilted. The speed is
		// in degrees per second.
		transform.Rotate(0, Time.deltaTime * rotationSpeed, 0, Space.World);
	}
}
