/*
 * Plays the Animator state HeiBu02 on Start.
 */
using UnityEngine;

public class HeiMu : MonoBehaviour
{
  private void Start()
  {
    this.GetComponent<Animator>().Play("HeiBu02");
  }

  private void Update()
  {
  }
}
