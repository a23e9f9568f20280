using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This repeats the punch swap from PlayerController but does not set Attacking.
/// </summary>
public class SwitchCloseDistance : MonoBehaviour
{
    public GameObject RArm;

    public GameObject GunHand;

    public GameObject AttackBlock;

    public float backToShoot;

    /// <summary>
    /// Unity will not call this method, because its name is not Start.
    /// </summary>
    void Stat()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerController.Attacking == false && Input.GetKeyDown(KeyCode.E) && FirePoint.IsShooting == false && PauseMenu.isPaused == false)
        {
            RArm.SetActive(true);
            AttackBlock.SetActive(true);
            GunHand.SetActive(false);

            StartCoroutine(BackToShoot());
        }
    }


    private IEnumerator BackToShoot()
    {
        yield return new WaitForSeconds(backToShoot);
        RArm.SetActive(false);
        GunHand.SetActive(true);
    }
}
