/*
 * Pickup that adds ammoAmount to the shared BulletUI count when the Player touches it, then
 * destroys itself.
 */
using UnityEngine;

public class AmmoBox : MonoBehaviour
{
    public int ammoAmount;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            BulletUI.BulletCountCurrent += (ammoAmount);
            Destroy(gameObject);
        }
    }
}
