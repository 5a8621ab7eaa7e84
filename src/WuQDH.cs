/*
 * Makes a sprite pulse and sway: each frame its alpha moves by Speed_A between nearly 0 and
 * this_A_max, and its x moves by Speed_X within a band around the x recorded in Start. The steps
 * are per frame and not scaled by time, so the speed follows the frame rate.
 */
using UnityEngine;


public class WuQDH : MonoBehaviour
{
    /// <summary>
    /// 武器动画
    /// </summary>
    public float this_X;//武器旧位子
    public float this_X_max;//武器左右
    public float this_A_max;//武器闪烁程度
    public float Speed_X;//武器移动速度
    public float Speed_A;//武器闪烁速度
    public float ZF_Nub = 1;//武器闪烁减法
    public float ZF_XNub = 1;//武器移动减法
    void Start()
    {
        this_X = this.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        //图片闪烁
        if (GetComponent<SpriteRenderer>().color.a > this_A_max) ZF_Nub = -1;
        else if (GetComponent<SpriteRenderer>().color.a < 0.001f) ZF_Nub = 1;
        GetComponent<SpriteRenderer>().color = new Color
        (
            GetComponent<SpriteRenderer>().color.r,
            GetComponent<SpriteRenderer>().color.g,
            GetComponent<SpriteRenderer>().color.b,
            GetComponent<SpriteRenderer>().color.a + ZF_Nub * Speed_A
        );
        //图片左右移动
        if (this.transform.position.x < this_X - (this_X_max / 2)) ZF_XNub = 1;
        else if (this.transform.position.x > this_X + (this_X_max / 5)) ZF_XNub = -1;
        this.transform.position = new Vector3(this.transform.position.x + ZF_XNub * Speed_X, this.transform.position.y, this.transform.position.z);
    }
}
