/*
 * Each frame fills the image by current over maximum health, both shared, so 110 of 100 fills 1.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public static int healthMax;
    public static int healthCurrent;

    public Image healthImage;

    void Update()
    {
        healthImage.fillAmount = (float)healthCurrent / healthMax;
    }
}
