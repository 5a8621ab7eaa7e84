using UnityEngine;

public class QQTX_QIQ : MonoBehaviour
{
    public static float XS_Nub=0.5f;
    public static float UP_nub;
    // Start is called before the first frame update
    void Start()
    {
        // Lifetime is read once at Start, so later changes to XS_Nub only affect bubbles spawned
        // afterwards.
        Destroy(gameObject,XS_Nub);
        // Static speed is reset by every new bubble, so all live bubbles share and restart at 0.3.
        UP_nub=0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up*UP_nub*Time.deltaTime);
    }
}
