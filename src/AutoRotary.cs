using UnityEngine;

public class AutoRotary : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // vector is degrees per second around each local axis; scaling by deltaTime keeps the
        // speed the same at any frame rate.
        transform.Rotate(vector * Time.deltaTime,Space.Self);
    }
    public Vector3 vector;
}
