/*
 * Restarts the Animator's current clip at normalized time BFB on Start, then sets its playback
 * speed.
 */
using UnityEngine;

public class FSG_DH : MonoBehaviour
{
  public float BFB;
  public float speed;

  private void Start()
  {
    this.gameObject.GetComponent<Animator>().Play(this.gameObject.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name, 0, this.BFB);
    this.gameObject.GetComponent<Animator>().speed = this.speed;
  }

  private void Update()
  {
  }
}
