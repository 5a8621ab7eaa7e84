/*
 * Start stores this component and Func in statics, then StaticFunc runs Func now through act and
 * again one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ces2020 : MonoBehaviour
{
    public static ces2020 Instance;
    public static System.Action act;

    void Start()
    {

        Instance = this.GetComponent<ces2020>();
        act = Func;

        StaticFunc();
    }

    public static void StaticFunc()
    {

        ces2020.Instance.Invoke("Func", 1f);

        act();

    }
    public void Func()
    {
        print("00000");

    }


}
