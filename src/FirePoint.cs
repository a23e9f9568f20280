using UnityEngine;

/// <summary>
/// The gun's muzzle: each press of Fire1 puts a copy of the bullet here and uses one bullet.
/// </summary>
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
