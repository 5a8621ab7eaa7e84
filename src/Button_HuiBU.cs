/*
 * Saves and restores snapshots of the children of DT as text in the Button_TB/TB_Text label.
 * BaoC_Bu appends one segment per save: the DT children's name, position, rotation, scale and
 * active flag, plus the view angle and ground material. Load_Bu starts a restore by turning the
 * view back to the saved angle through XuanZ.StopFK. Load_Bu2 then rebuilds the children from that
 * segment, and SCBC cuts the segment off the text.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Button_HuiBU : MonoBehaviour 
{

    public UnityEngine.UI.Text TB_Text;

    public static float nub = 1;

    // Use this for initialization
    void Start () {
   

	}

    // Update is called once per frame
    void Update()
    {



    }


    public void BaoC_Bu()
    {

        // Each save opens with '#' and the current count, so Split('#') in the loaders finds the
        // segment.
        GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>().text = GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>().text + "#" + XuanZ.XZ_nub;


        Transform Fu01 = GameObject.Find("DT").transform;
        int BC_nub = 0;
        // Iterating a Transform visits only its direct children, and those tagged JQTextJH stay
        // out of the snapshot.
        foreach (Transform TuB in Fu01)
        {
            if (TuB.gameObject.tag != "JQTextJH")
            {


                // Fields are split by '^': name, position, rotation, scale, active. G9 keeps nine
                // significant digits so floats survive the round trip. Vectors print as "(x, y,
                // z)" and the rotation as "(x, y, z, w)", which Load_Bu2 finds by splitting on
                // '('.
                GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>().text = GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>().text + "$" + TuB.gameObject.name + "^" + TuB.gameObject.transform.position.ToString("G9") + "^" + TuB.gameObject.transform.rotation.ToString("G9") + "^" + TuB.gameObject.transform.localScale.ToString("G9") + "^" + TuB.gameObject.active + "^";


                BC_nub++;
            }
        }

        // On load this tail is split by '%': child count after '@', then Jiao, Jiao_N and MC_nub.
        // So '%' index 1 is the angle and index 3 is the material.
        GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>().text = GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>().text + "@" + BC_nub + "%" + XuanZ.Jiao + "%" + XuanZ.Jiao_N + "%" + QX_Pen.MC_nub + "%";

    }


    public void Load_Bu()
    {


        // With no saved segment nothing is restored.
        if (XuanZ.XZ_nub > 0)
        {


            GameObject.Find("Canvas").transform.Find("JiaButton").GetComponent<Animator>().Play("TB_an_U");




            // Index 0 of Split('#') is the text before the first tag, so index XZ_nub is the
            // XZ_nub-th segment.
            string BC_Str01 = TB_Text.text.Split('#')[(int)XuanZ.XZ_nub];


            XuanZ.HuiB = 1;


            // The XiaF marker sits under the cube named for 360 minus the angle, so Jiao 90 hides
            // Cube270/XiaF before the saved angle's marker is shown.
            if (GameObject.Find("DT").transform.Find("Cube" + (360 - XuanZ.Jiao) + "/XiaF"))
            {
                GameObject.Find("DT").transform.Find("Cube" + (360 - XuanZ.Jiao) + "/XiaF").gameObject.SetActive(false);
            }

            if (GameObject.Find("DT").transform.Find("Cube" + (360 - float.Parse(BC_Str01.Split('%')[1])) + "/XiaF"))
            {
                GameObject.Find("DT").transform.Find("Cube" + (360 - float.Parse(BC_Str01.Split('%')[1])) + "/XiaF").gameObject.SetActive(true);
            }


            float pan02 = (XuanZ.Jiao - float.Parse(BC_Str01.Split('%')[1]));


            if (pan02 != 0)
            {
                // The difference picks the turn direction. Current 90 and saved 180 give -90, so
                // "Q". Current 0 and saved 270 give -270, so "E".
                if (pan02 == -90 || pan02 == 270 || pan02 == -180)
                {
                    XuanZ.Jiao_N = "Q";
                }


                if (pan02 == 90 || pan02 == -270 || pan02 == 180)
                {
                    XuanZ.Jiao_N = "E";
                }

            }


            XuanZ.Jiao = float.Parse(BC_Str01.Split('%')[1]);
            XuanZ.StopFK();


            // The count drops here and PlayFK raises it again when the turn back ends, so Load_Bu2
            // and SCBC read the snapshot parsed above.
            XuanZ.XZ_nub--;
        }



    }



    public static void Load_Bu2()
    {


        string BC_Str01 = GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>().text.Split('#')[(int)XuanZ.XZ_nub];

        // The bound is the child count written after '@'. Index 0 of Split('$') holds the tag, so
        // children start at 1.
        for (int i = 1; i <= float.Parse(BC_Str01.Split('@')[1].Split('%')[0]); i++)
        {

            // The first, second and third bracketed groups are position, rotation and scale.
            // float.Parse accepts the space left after each comma.
            string [] BC_Str02 = BC_Str01.Split('$')[i].Split('(')[1].Split(')')[0].Split(',');
            string [] BC_Str03 = BC_Str01.Split('$')[i].Split('(')[2].Split(')')[0].Split(',');
            string[] BC_Str04 = BC_Str01.Split('$')[i].Split('(')[3].Split(')')[0].Split(',');




            if (GameObject.Find("DT").transform.Find(BC_Str01.Split('$')[i].Split('^')[0]))
            {
                if (BC_Str01.Split('$')[i].Split('^')[4] == "True")
                {

                    GameObject.Find("DT").transform.Find(BC_Str01.Split('$')[i].Split('^')[0]).gameObject.SetActive(true);
                }
                else
                {

                    GameObject.Find("DT").transform.Find(BC_Str01.Split('$')[i].Split('^')[0]).gameObject.SetActive(false);
                }


                    GameObject.Find("DT").transform.Find(BC_Str01.Split('$')[i].Split('^')[0]).transform.position = new Vector3(float.Parse(BC_Str02[0]), float.Parse(BC_Str02[1]), float.Parse(BC_Str02[2]));

                    GameObject.Find("DT").transform.Find(BC_Str01.Split('$')[i].Split('^')[0]).transform.localScale = new Vector3(float.Parse(BC_Str04[0]), float.Parse(BC_Str04[1]), float.Parse(BC_Str04[2]));

                // The child named MC keeps its current rotation and gets back only its position,
                // scale and active state.
                if (BC_Str01.Split('$')[i].Split('^')[0] != "MC")
                {
                    GameObject.Find("DT").transform.Find(BC_Str01.Split('$')[i].Split('^')[0]).transform.rotation = new Quaternion(float.Parse(BC_Str03[0]), float.Parse(BC_Str03[1]), float.Parse(BC_Str03[2]), float.Parse(BC_Str03[3]));
                }

                

            }






        }


        //地面材质

        if (QX_Pen.MC_nub != BC_Str01.Split('%')[3])
        {
            // The material is changed only when the saved MC_nub differs from the current one.
            QX_Pen.MC_BS(BC_Str01.Split('%')[3]);
        }




        SCBC();

    }



    public static void SCBC()
    {


        UnityEngine.UI.Text Text01 = GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>();

        // Keeps only the text before the first "#" tag one below XZ_nub. With XZ_nub 3 the text is
        // cut at "#2".
        GameObject.Find("Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>().text = Text01.text.Substring(0, Text01.text.IndexOf("#" + ((int)XuanZ.XZ_nub - 1)));

        XuanZ.XZ_nub--;

        GameObject.Find("XZNub").GetComponent<UnityEngine.UI.Text>().text = "" + XuanZ.XZ_nub;

    }





}
