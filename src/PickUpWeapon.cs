/*
 * Attaches a touched Weapon-tagged object to gunHand, snapping it to the position and rotation of
 * the hand's first child, and registers it in WeaponSwitch's static list and count.
 */
using UnityEngine;

public class PickUpWeapon : MonoBehaviour
{
    public GameObject gunHand;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Weapon"))
        {
            collision.transform.parent = gunHand.transform;  //Wird zum Parent der Weapon
            collision.transform.position = gunHand.transform.GetChild(0).transform.position;
            collision.transform.rotation = gunHand.transform.GetChild(0).transform.rotation;
            collision.gameObject.transform.GetChild(0).gameObject.SetActive(true); //aktiviert den Count der Bullets
            WeaponSwitch.totalWeapons += 1;
            WeaponSwitch.guns.Add(collision.gameObject);
            // The weapon stays hidden here; WeaponSwitch shows it when Q cycles to its index.
            collision.gameObject.SetActive(false);
        }

    }
}
