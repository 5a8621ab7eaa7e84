/*
 * Clicking this object's collider plays the book animation, shows and fades HeiBu0 on the Canvas,
 * and loads scene Game1-1 one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Next_Text : MonoBehaviour
{
    public Animator StBook;
    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
        StBook.Play("Start_Book_Play2");
        GameObject.Find("Canvas").transform.Find("HeiBu0").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("HeiBu0").gameObject.GetComponent<Animator>().Play("HeiBu01");
        Invoke("Statr_Book2", 1f);
    }
    public void Statr_Book2()
    {
        SceneManager.LoadScene("Game1-1");
    }
}
