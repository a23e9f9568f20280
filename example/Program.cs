/*
 * Runs a scripted play-through by hand: it builds a level, sets Input fields, steps
 * Engine.RunFrame in 0.02 s frames and prints the state after each action, then builds a second
 * level to try the boss door. Frames, Press and Touch are static so the tests reuse them.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the engine's part: runs the level's frames with the player's input and prints each step.
public class Program : Level
{
    /// <summary>
    /// Runs about seconds × 50 frames of 0.02 s each, and at least one.
    /// </summary>
    public static void Frames(float seconds = 0.02f)
    {
        for (int i = 0; i < seconds * 50; i++)
        {
            Engine.RunFrame(0.02f);
        }
    }

    public static void Press(KeyCode key)
    {
        // RunFrame clears keysDown when the frame ends, so the key counts as pressed in the first
        // frame only.
        Input.keysDown.Add(key);
        Frames();
    }

    public static void Touch(GameObject touched, GameObject other)
    {
        // Stands in for a physics contact: each MonoBehaviour on touched that has
        // OnCollisionEnter2D gets other as the colliding object.
        touched.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
    }

    static void Main()
    {
        new Program().Play();
        Program next = new Program();
        next.bossDoor.SendMessage("OnTriggerEnter2D", next.player.GetComponent<Collider2D>());
        Console.WriteLine($"boss door: loaded {SceneManager.loadedScene}");
    }

    void Play()
    {
        Transform aim = gunHand.transform;
        // This is the Animator's live dictionary, so later reads show the newest values.
        var animator = player.GetComponent<Animator>().parameters;
        Input.mousePosition = new Vector3(100, 300);
        Input.axes["Horizontal"] = -1;
        Input.buttonsHeld.Add("Jump");
        Frames();
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        Console.WriteLine($"aim left: GunHand at {aim.eulerAngles.z}°, Y scale {aim.localScale.y}");
        Console.WriteLine($"run and jump: velocity {velocity.x}, {velocity.y}, Running {animator["Running"]}, Jumping {animator["Jumping"]}, facing y {player.transform.localRotation.eulerAngles.y}");
        Input.axes.Clear();
        Input.buttonsHeld.Clear();

        Touch(ammoBox, player);
        Input.buttonsDown.Add("Fire1");
        Input.buttonsHeld.Add("Fire1");
        Frames();
        Console.WriteLine($"ammo box, then Fire1: {Engine.objects.FindAll(o => o.name == "Bullet(Clone)").Count} bullet fired, {BulletUI.BulletCountCurrent} left");
        Input.buttonsHeld.Clear();
        // An idle frame lets FirePoint recompute IsShooting as false before E is pressed, since
        // the Punch test expects no punch while shooting.
        Frames();

        Press(KeyCode.E);
        attackBlock.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Console.WriteLine($"punch: RArm shown {rArm.activeSelf}, GunHand shown {gunHand.activeSelf}, enemy health {enemy.GetComponent<Enemy>().health}");
        // Waits out waitToAnotherAttack (0.5 s) before the next action.
        Frames(0.6f);

        player.SendMessage("OnTriggerEnter2D", weapon.GetComponent<Collider2D>());
        Press(KeyCode.Q);
        Console.WriteLine($"weapon pickup, then Q: {WeaponSwitch.totalWeapons} weapons, rifle shown {weapon.activeSelf}, pistol shown {pistol.activeSelf}");

        Press(KeyCode.Escape);
        Console.WriteLine($"pause: menu shown {pauseMenu.activeSelf}, timeScale {Time.timeScale}");
        Press(KeyCode.Escape);

        Touch(enemy, player);
        Touch(bloodBag, player);
        Frames();
        Console.WriteLine($"hurt, then blood bag: health {PlayerHealth.Health}, bar {healthImage.fillAmount}");
        for (int hit = 0; hit < 2; hit++)
        {
            Frames(1.6f);
            Touch(enemy, player);
        }
        // Waits past DieTime (1 s) so the dead player is destroyed.
        Frames(1.1f);
        Console.WriteLine($"two more hits: health {PlayerHealth.Health}, death screen shown {deathScreen.activeSelf}, player destroyed {!Engine.objects.Contains(player)}");

        Frames(30);
        Console.WriteLine($"after 30 s: loaded {SceneManager.loadedScene}");
    }
}
