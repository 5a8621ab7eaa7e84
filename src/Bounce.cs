/*
 * Moves this object back and forth between PointA and PointB at speed units per second, heading to
 * PointA first and switching target on arrival.
 */
using UnityEngine;

public class Bounce : MonoBehaviour
{
	public Transform PointA;
	public Transform PointB;

	public float speed;

	private Transform currentPoint;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		float step = speed * Time.deltaTime;

		if (currentPoint == null)
		{
			currentPoint = PointA;
		}

		// Arrival is tested with a 0.1 tolerance; MoveTowards stops exactly on the target, so the
		// swap triggers the next frame.
		if (Vector3.Distance(transform.position, currentPoint.position) < 0.1)
		{
			if (currentPoint == PointA)
			{
				currentPoint = PointB;
			}
			
			else
			{
				currentPoint = PointA;
			}

		}

		transform.position = Vector3.MoveTowards(transform.position, currentPoint.position, step);

	}
}
