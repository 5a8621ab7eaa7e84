using UnityEngine;

public class DuoDianCM : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A single touch is printed twice, once here and once in the loop. OnGUI can also run several
    /// times a frame.
    /// </summary>
    void OnGUI()
    {
        // 检测到的触点数量
        int count = Input.touchCount;

        // 单点触控
        if (count == 1) // 检测时屏上触点的个数
        {
            float x = Input.GetTouch(0).position.x;
            float y = Input.GetTouch(0).position.y;
            print(x + "," + y);
        }

        // 输出所有的触点信息
        for (int i = 0; i < count; i++)    // 遍历所有的触点 
        {
            float x1 = Input.GetTouch(i).position.x;
            float y1 = Input.GetTouch(i).position.y;
            print(x1 + "," + y1);
        }
    }
}
