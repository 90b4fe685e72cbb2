/*
 * Each collision lowers the health bar's fill by 0.05 while it is above 0.05. GameController
 * treats 0.05 or less as failure.
 */
using UnityEngine;
using UnityEngine.UI;
public class HealthController : MonoBehaviour
{
    public Image HealthBar;
    float amount = 0.05f;
    void OnCollisionEnter(Collision other)
    {
        if (HealthBar.fillAmount > 0.05f)
        {
            HealthBar.fillAmount -= amount;
        }
    }   
}
