/*
 * Sets this Animator's clip progress from the number after the first '-' in the parent's name.
 */
using UnityEngine;

public class GQUI_DH : MonoBehaviour
{
  public float bb;

  private void Start()
  {
    this.bb = float.Parse(this.transform.parent.name.Split('-')[1]);
    if (this.bb >= 10)
      return;
    // Example: parent "X-4" gives bb 4 and normalized time 0.4; values of 10 or more returned
    // above.
    this.gameObject.GetComponent<Animator>().Play(this.gameObject.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name, 0, this.bb / 10f);
    this.transform.parent.gameObject.GetComponent<Animator>().Play("GQUISX");
  }

  private void Update()
  {
  }
}
