/*
 * Each frame while the game is not paused, turns the GunHand child to point at the mouse cursor
 * and flips it vertically when it points left, so the held sprite stays upright.
 */
using UnityEngine;

public class AimingSystem : MonoBehaviour
{
    public Camera Cam;

    private Transform aimTransform;
    private Vector3 mousePos;
    private Vector2 gunDirection;

    void Start()
    {
        aimTransform = this.transform.Find("GunHand");
    }

    void Update()
    {
        if (!PauseMenu.isPaused)
        {
            mousePos = Cam.ScreenToWorldPoint(Input.mousePosition);


            gunDirection = (mousePos - aimTransform.position).normalized;
            // Atan2 returns -180..180 degrees; a cursor up and to the left, direction (-0.71,
            // 0.71), gives 135, which takes the flip branch.
            float angle = Mathf.Atan2(gunDirection.y, gunDirection.x) * Mathf.Rad2Deg;
            aimTransform.eulerAngles = new Vector3(0, 0, angle);

            Vector3 localScale = Vector3.one;
            if (angle > 90 || angle < -90)
            {
                localScale.y = -1f;
            }
            else
            {
                localScale.y = +1f;
            }
            aimTransform.localScale = localScale;
        }
    }
}
