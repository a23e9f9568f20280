/*
 * Pickup that heals the Player by healthAdd on contact, updating both the HealthBar and
 * PlayerHealth statics, and is destroyed even when health is already full.
 */
using UnityEngine;

public class BloodBag : MonoBehaviour
{
    public int healthAdd;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (HealthBar.healthCurrent < HealthBar.healthMax)
            {
                HealthBar.healthCurrent += (healthAdd); //Ändert die Leben
                PlayerHealth.Health += healthAdd;
            }
            Destroy(gameObject);
        }
    }
}
