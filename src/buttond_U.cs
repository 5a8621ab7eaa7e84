using UnityEngine;
using UnityEngine.UI;

public class buttond_U : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void buttonUU()
    {
        // This starts whatever action ChuP_JC.otag currently holds.
        ChuP_JC.An_Play();


    }



}
