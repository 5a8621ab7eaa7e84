using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 元走的所有拉伸旋转动画，均挂原走旋转锚下
/// </summary>
public class XuanZ_YZ : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Turns by a fixed 1 degree per frame about its own position, so the speed follows the
        // frame rate.
        transform.RotateAround(transform.position, Vector3.forward, 1f); //大陆飘
    }
}
