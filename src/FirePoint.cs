/*
 * Each frame, shooting means Fire1 is held with ammo left and no pause; a fresh Fire1 press while
 * shooting fires one bullet copy and spends one round.
 */
using UnityEngine;

public class FirePoint : MonoBehaviour
{
    public static bool IsShooting = false;

    public GameObject bullet;

    void Update()
    {
        IsShooting = Input.GetButton("Fire1") && BulletUI.BulletCountCurrent > 0 && PauseMenu.isPaused == false;
        if (IsShooting && Input.GetButtonDown("Fire1"))
        {
            Instantiate(bullet, transform.position, transform.rotation);
            BulletUI.BulletCountCurrent -= 1;
        }
    }
}
