/*
 * Keeps its GameObject through later scene loads, from its first Start.
 */
using UnityEngine;

// 通用读档程序第一步：换场景时保留此对象
public class BaoCun : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
