/*
 * Each frame writes the shared ammo count into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletUI : MonoBehaviour
{
    public static int BulletCountCurrent;

    public Text bulletText;

    void Update()
    {
        bulletText.text = BulletCountCurrent.ToString();
    }
}
