using UnityEngine;

public class Read_This : MonoBehaviour
{   
    public static string BC;
    // Start is called before the first frame update
    void Start()
    {
        // The object's name is the PlayerPrefs key, and the sentinel "DefaultValue" means no saved
        // entry, shown as empty. A saved value equal to that sentinel also shows as empty.
        BC=PlayerPrefs.GetString(this.name, "DefaultValue");
        if(BC=="DefaultValue")
        {   GameObject.Find(this.name).GetComponent<UnityEngine.UI.Text>().text="";            
        }
        else
        {   GameObject.Find(this.name).GetComponent<UnityEngine.UI.Text>().text=BC;
        
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
