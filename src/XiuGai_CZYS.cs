using UnityEngine;

/// <summary>
/// 根据游戏状态关闭或启动所有子物体
/// </summary>
public class XiuGai_CZYS : MonoBehaviour
{
    /// <summary>
    /// gb and dk keep each switch to one call per change of ChuP_JC.GameKS instead of one per
    /// frame.
    /// </summary>
    public float gb = 1;
    public float dk = 1;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        /*---------------------关闭和启动物体---------------------------------------------------*/
        if (gb == 1 && ChuP_JC.GameKS == 1)
        {
            // A game start hides every direct child once; dk is then armed so the next stop shows
            // them again.
            GB();
            gb = 0;
            dk = 1;

        }
        if (dk == 1 && ChuP_JC.GameKS == 0)
        {
            gb = 1;
            DK();
            dk = 0;
        }
    }
    /// <summary>
    /// 所有场景物品失活
    /// </summary>
    public void GB()
    {

        // Only direct children change; grandchildren keep their own active state.
        foreach (Transform GG in this.transform)
        {
            GG.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 所有场景物品激活
    /// </summary>
    public void DK()
    {
        foreach (Transform GG in this.transform)
        {
            GG.gameObject.SetActive(true);
        }
    }
        
}
