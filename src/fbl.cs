/*
 * Sets a 1440 by 720 windowed resolution on Start.
 */
using UnityEngine;

public class fbl : MonoBehaviour
{
  private void Start()
  {
    Screen.SetResolution(1440, 720, false);
  }
  private void Update()
  {
  }
}
