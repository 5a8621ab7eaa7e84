/*
 * Oscillates the object from its start position: x and y each run from 0 up to their length and
 * back through PingPong, each at its own speed.
 */
using UnityEngine;

public class Rulemovement : MonoBehaviour
{
    private Vector3 oldPosition;
    public float x_length = 1;
    public float y_length = 1;
    public float x_speed = 1;
    public float y_speed = 1;
    void Start()
    {
        oldPosition = this.transform.position;
    }
    void Update()
    {
        float tempX = Mathf.PingPong(Time.time * x_speed, x_length);
        float tempY = Mathf.PingPong(Time.time * y_speed, y_length);
        transform.position = oldPosition + new Vector3(tempX, tempY, 0);
    }

}
