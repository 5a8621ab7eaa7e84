/*
 * Makes menu texts confirm on a second press. The static an_nub remembers the last pressed
 * object's name. Each press plays PlayText1 on that object and PlayText0 on the new one.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class an_button : MonoBehaviour
{
    public static string an_nub = "";

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {



    }

    public void Button_AN()
    {


        if (an_nub == "")
        {
            GameObject.Find(this.name).GetComponent<Animator>().Play("PlayText0");
            an_nub = this.name;

        }
        else
        {

            GameObject.Find(an_nub).GetComponent<Animator>().Play("PlayText1");

            GameObject.Find(this.name).GetComponent<Animator>().Play("PlayText0");


            // A repeated press on the same object sets ChuP_JC.otag from its name and calls
            // ChuP_JC.An_Play.
            if (an_nub == this.name)
            {

                if (this.name == "PlayText")
                {
                    ChuP_JC.otag = "AN_Play";
                }
                else if (this.name == "LoadText")
                {
                    ChuP_JC.otag = "AN_Read";
                }
                else if (this.name == "ExitText")
                {
                    ChuP_JC.otag = "AN_Exit";
                }




                ChuP_JC.An_Play();

            }


            an_nub = this.name;


        }

    }
}
