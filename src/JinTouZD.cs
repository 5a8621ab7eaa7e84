using UnityEngine;
using UnityEngine.SceneManagement;

public class JinTouZD : MonoBehaviour
{
    private Vector3 deltaPos = Vector3.zero;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Removing last frame's offset first keeps the shake centred; skipping it would let the
        // object drift.
        transform.localPosition -= deltaPos; // Always remember to deduct the last shake amount
        // Offset lies within a sphere of radius 1/3.
        deltaPos = Random.insideUnitSphere / 3;
        transform.localPosition += deltaPos; // Apply the new shake amount
    }
}
