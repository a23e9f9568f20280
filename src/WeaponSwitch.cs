/*
 * Keeps the static guns list and totalWeapons count, filled from gunHolder's children at Start and
 * extended by PickUpWeapon, and cycles the active gun with Q unless FirePoint reports a shot in
 * progress.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponSwitch : MonoBehaviour
{
    public static int totalWeapons = 1;
    public int currentWeaponIndex;
    public GameObject gunHolder;
    public GameObject currentGun;
    public static List<GameObject> guns = new List<GameObject>();


    /// <summary>
    /// totalWeapons starts at gunHolder's child count, and each of those children is added to guns.
    /// </summary>
    void Start()
    {
        guns.Clear();
        totalWeapons = gunHolder.transform.childCount;
        for (int i = 0; i < totalWeapons; i++)
        {
            guns.Add(gunHolder.transform.GetChild(i).gameObject);
        }
        // gunHolder needs at least one child here; with none, guns[0] is out of range.
        guns[0].SetActive(true);
        currentGun = guns[0];
        currentWeaponIndex = 0;
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q) && FirePoint.IsShooting == false)
        {
            guns[currentWeaponIndex].SetActive(false);
            currentWeaponIndex += 1;
            // Wraps around: with three guns, index 2 advances to 3, exceeds totalWeapons - 1 and
            // returns to 0.
            if (currentWeaponIndex > totalWeapons - 1)
            {
                currentWeaponIndex = 0;
            }
            guns[currentWeaponIndex].SetActive(true);
            currentGun = guns[currentWeaponIndex];
        }
    }
}
