using UnityEngine;

public class QIQTX : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Bubble lives half a second, drifting along -z at 0.5 units per second.
        Destroy(gameObject,0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.back*0.5f*Time.deltaTime);
    }
}
