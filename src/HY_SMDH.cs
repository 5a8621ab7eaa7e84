/*
 * Moves an object upward in pulses, wrapping it to y -5 above local y 30 and turning it back at
 * local x -3 and 48.
 */
using UnityEngine;

public class HY_SMDH : MonoBehaviour
{
  public float N_y = 0.008f;
  public float N_x;
  public float N1;
  public float Speed = 1f;

  private void Start()
  {
        // Integer division makes Random.Range(0, 20) / 10 either 0 or 1, so Speed is 1 or 2.
        this.Speed = Random.Range(0, 20) / 10 + 1f;
        this.GetComponent<Animation>()["SM"].speed = this.Speed;
  }

  private void Update()
  {
    if (this.transform.localPosition.y > 30)
      this.transform.localPosition = new Vector3(this.transform.localPosition.x, -5f, 10f);
    if (this.transform.localPosition.x < -3)
      this.N_x = 1f;
    if (this.transform.localPosition.x > 48)
      this.N_x = -1f;
    this.transform.position = new Vector3(this.transform.position.x + 0.003f * this.N_x, this.transform.position.y + this.N_y * this.Speed / 2f, 10f);
    if (this.N1 != 0)
      return;
    this.N1 = 1f;
    this.Invoke("NewB", 0.67f / this.Speed);
    // Random.Range(1, 4) returns 1 to 3, so N_x becomes -1, 0 or 1.
    this.N_x = Random.Range(1, 4) - 2f;
  }

  public void NewB()
  {
    this.N_y = 0.002f;
    this.Invoke("NewA", 0.83f / this.Speed);
  }

  public void NewA()
  {
    this.N_y = 0.008f;
    this.N1 = 0.0f;
  }
}
