/*
 * Each test gets a fresh level, drives it with Program's Press, Touch and Frames, and checks what
 * the scripts did to objects, shared statics, animator parameters and audio play counts. Clean
 * runs before every test's level is built because the engine's object list, Input, Time and the
 * scripts' statics outlive a test instance. Tests that call NextScene also check what survives a
 * scene load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class JobTests : Level
{
    // Runs before Level's constructor, so that each test's level starts clean.
    readonly bool clean = Clean();

    /// <summary>
    /// Routines queued by an earlier test stay queued, but their owners are gone from
    /// Engine.objects, so RunFrame drops them when they wake. keysDown and buttonsDown need no
    /// reset here, as every frame clears them.
    /// </summary>
    static bool Clean()
    {
        Engine.objects.Clear();
        Input.buttonsHeld.Clear();
        Input.axes.Clear();
        Time.timeScale = 1;
        SceneManager.loadedScene = null;
        PlayerHealth.Health = 100;
        BulletUI.BulletCountCurrent = 0;
        PauseMenu.isPaused = FirePoint.IsShooting = PlayerController.Attacking = false;
        return true;
    }

    Dictionary<string, object> animation => player.GetComponent<Animator>().parameters;

    void HoldFire()
    {
        // Any ammo and a held Fire1 make FirePoint report IsShooting; with nothing in buttonsDown,
        // no bullet is fired.
        BulletUI.BulletCountCurrent = 1;
        Input.buttonsHeld.Add("Fire1");
        Frames();
    }

    void Release()
    {
        Input.buttonsHeld.Clear();
        Frames();
    }

    static Level NextScene()
    {
        SceneManager.LoadScene("BossEncounter");
        Level next = new Level();
        // One frame runs the new level's Start methods before it is returned.
        Frames();
        return next;
    }

    [Fact]
    public void Aim()
    {
        Transform aim = gunHand.transform;
        // Through the stub camera at the origin, (700, 600) is world (5, 5), 45° from the player.
        // (100, 300) is (−5, 0), 180°, where the gun hand is expected flipped to Y scale −1.
        Input.mousePosition = new Vector3(700, 600);
        Frames();
        Assert.Equal((45f, 1f), (aim.eulerAngles.z, aim.localScale.y));
        Input.mousePosition = new Vector3(100, 300);
        Frames();
        Assert.Equal((180f, -1f), (aim.eulerAngles.z, aim.localScale.y));
        // While paused, the aim is expected to stay at 180°.
        Press(KeyCode.Escape);
        Input.mousePosition = new Vector3(700, 600);
        Frames();
        Assert.Equal(180, aim.eulerAngles.z);
    }

    [Fact]
    public void Run()
    {
        // −3 is −0.5 × Speed 300 × one 0.02 s frame, just as 10 in JumpAndFall is JumpForce 500 ×
        // 0.02; facing left shows as a 180° Y rotation.
        Input.axes["Horizontal"] = -0.5f;
        Frames();
        Assert.Equal((-3f, 1f, 180f), (player.GetComponent<Rigidbody2D>().velocity.x, animation["Running"], player.transform.localRotation.eulerAngles.y));
    }

    [Fact]
    public void JumpAndFall()
    {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Input.buttonsHeld.Add("Jump");
        Frames();
        Assert.Equal((10f, true), (body.velocity.y, animation["Jumping"]));
        // Emptying touchingLayers stands in for leaving the ground.
        player.GetComponent<Collider2D>().touchingLayers = 0;
        body.velocity = new Vector2(0, -1);
        Frames();
        Assert.Equal((-1f, false, true), (body.velocity.y, animation["Jumping"], animation["Falling"]));
        player.GetComponent<Collider2D>().touchingLayers = Ground;
        Frames();
        Assert.Equal(false, animation["Falling"]);
    }

    [Fact]
    public void Punch()
    {
        Press(KeyCode.E);
        // Of the five E presses, only the first and the last are expected to sound: the second
        // comes within waitToAnotherAttack, the third while fire is held, and the fourth while
        // paused.
        Press(KeyCode.E);
        Assert.Equal((true, true, false, true), (rArm.activeSelf, attackBlock.activeSelf, gunHand.activeSelf, animation["Punch"]));
        Frames(0.6f);
        Assert.Equal((false, true), (rArm.activeSelf, gunHand.activeSelf));
        HoldFire();
        Press(KeyCode.E);
        Release();
        Press(KeyCode.Escape);
        Press(KeyCode.E);
        Assert.Equal(1, controller.punchAudio.plays);
        Press(KeyCode.Escape);
        Press(KeyCode.E);
        Assert.Equal(2, controller.punchAudio.plays);
    }

    [Fact]
    public void PunchHits()
    {
        Collider2D enemyCollider = enemy.GetComponent<Collider2D>();
        Press(KeyCode.E);
        // The hit is expected to hide the attack block; the second hit brings health from 50 to 0,
        // which destroys the enemy.
        attackBlock.SendMessage("OnTriggerEnter2D", enemyCollider);
        Assert.Equal((50, false), (enemy.GetComponent<Enemy>().health, attackBlock.activeSelf));
        attackBlock.SendMessage("OnTriggerEnter2D", enemyCollider);
        Assert.DoesNotContain(enemy, Engine.objects);
    }

    [Fact]
    public void CloseDistanceSwitch()
    {
        controller.enabled = false;
        closeDistance.enabled = true;
        HoldFire();
        Press(KeyCode.E);
        Assert.False(rArm.activeSelf);
        Release();
        Press(KeyCode.E);
        Assert.Equal((true, true, false), (rArm.activeSelf, attackBlock.activeSelf, gunHand.activeSelf));
        Frames(0.6f);
        Assert.Equal((false, true), (rArm.activeSelf, gunHand.activeSelf));
    }

    [Fact]
    public void Shoot()
    {
        // GetChild(1) is FirePoint. buttonsDown is emptied after each frame, so Fire1 is added
        // again; that second frame fires nothing because the ammo is then 0.
        pistol.transform.GetChild(1).position = new Vector3(1, 2);
        Input.buttonsDown.Add("Fire1");
        HoldFire();
        Input.buttonsDown.Add("Fire1");
        Frames();
        GameObject copy = Assert.Single(Engine.objects, o => o.name == "Bullet(Clone)");
        Assert.Equal((new Vector3(1, 2), 0, false), (copy.transform.position, BulletUI.BulletCountCurrent, FirePoint.IsShooting));
    }

    [Fact]
    public void AmmoPickup()
    {
        Touch(ammoBox, player);
        Frames();
        Assert.Equal("10", pistol.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Assert.DoesNotContain(ammoBox, Engine.objects);
    }

    [Fact]
    public void HealOnlyBelowMax()
    {
        Frames();
        Touch(bloodBag, player);
        Assert.Equal(100, PlayerHealth.Health);
        Assert.DoesNotContain(bloodBag, Engine.objects);
        Touch(enemy, player);
        new GameObject("BloodBag").AddComponent<BloodBag>().healthAdd = 50;
        // The newest object is last in Engine.objects, so this touches the new bag. From 60, its
        // 50 is expected to give 110, over the level's 100.
        Touch(Engine.objects[^1], player);
        Frames();
        Assert.Equal((110, 110, 1.1f), (PlayerHealth.Health, HealthBar.healthCurrent, healthImage.fillAmount));
        // HealthBar's statics survive the scene load, so the new level's bar keeps the 1.1 fill.
        Assert.Equal(1.1f, NextScene().healthImage.fillAmount);
    }

    [Fact]
    public void HurtAndDie()
    {
        PlayerHealth health = player.GetComponent<PlayerHealth>();
        Frames();
        Touch(enemy, player);
        // A second contact straight after the first is expected to cost nothing.
        Touch(enemy, player);
        Assert.Equal((60, 1, false), (PlayerHealth.Health, health.hurtAudio.plays, health.myR.enabled));
        for (int hit = 0; hit < 2; hit++)
        {
            Frames(1.6f);
            Touch(enemy, player);
        }
        Assert.Equal((0, false, false, true, 1, true), (PlayerHealth.Health, health.Collider.enabled, gunHand.activeSelf, animation["Death"], health.deathAudio.plays, deathScreen.activeSelf));
        Frames(1.1f);
        Assert.DoesNotContain(player, Engine.objects);
    }

    [Fact]
    public void WeaponPickup()
    {
        // The rifle is expected to join the gun hand at the pistol's x yet stay hidden.
        pistol.transform.position = new Vector3(1, 2);
        player.SendMessage("OnTriggerEnter2D", weapon.GetComponent<Collider2D>());
        Assert.Equal((gunHand.transform, 1f, true, 2, false), (weapon.transform.parent, weapon.transform.position.x, weapon.transform.GetChild(0).gameObject.activeSelf, WeaponSwitch.totalWeapons, weapon.activeSelf));
        Assert.Contains(weapon, WeaponSwitch.guns);
    }

    [Fact]
    public void WeaponSwitchCyclesEveryWeaponOfTheHolder()
    {
        GameObject shotgun = new GameObject("Shotgun");
        shotgun.transform.parent = gunHand.transform;
        HoldFire();
        Press(KeyCode.Q);
        Assert.True(pistol.activeSelf);
        Release();
        Press(KeyCode.Q);
        Assert.Equal((false, true), (pistol.activeSelf, shotgun.activeSelf));
        Press(KeyCode.Q);
        Assert.Equal((true, false), (pistol.activeSelf, shotgun.activeSelf));
        // After a scene load, the static guns list is expected to hold only the new level's
        // pistol.
        Assert.Equal(new[] { NextScene().pistol }, WeaponSwitch.guns);
    }

    [Fact]
    public void Pause()
    {
        Press(KeyCode.Escape);
        Assert.Equal((true, true, 0f), (PauseMenu.isPaused, pauseMenu.activeSelf, Time.timeScale));
        Press(KeyCode.Escape);
        Assert.Equal((false, false, 1f), (PauseMenu.isPaused, pauseMenu.activeSelf, Time.timeScale));
    }

    [Fact]
    public void TimedSceneChange()
    {
        // The load is expected between 29.9 s and 30.1 s of game time.
        Frames(29.9f);
        Assert.Null(SceneManager.loadedScene);
        Frames(0.2f);
        Assert.Equal("Credits", SceneManager.loadedScene);
    }

    [Fact]
    public void BossDoor()
    {
        bossDoor.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Assert.Null(SceneManager.loadedScene);
        bossDoor.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal("BossEncounter", SceneManager.loadedScene);
    }
}
