using UnityEngine;
using UnityEngine.SceneManagement;

public class KB_TX : MonoBehaviour
{
    public static float UP_nub = 1;
    public static float R_nub = 1;
    // Start is called before the first frame update
    void Start()
    {
        // The effect lives for half a second.
        Destroy(gameObject, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * UP_nub * Time.deltaTime);
        transform.Translate(Vector3.right * R_nub * Time.deltaTime);
    }
    public void ShowWord()
    {
        // UP_nub and R_nub are static, so this flips the drift of every live instance.
        UP_nub = -UP_nub;
        R_nub = -R_nub;
    }
}
