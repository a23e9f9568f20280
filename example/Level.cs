/*
 * Builds one whole level in code: the player with gun hand, pistol, arm and attack block, then the
 * enemy, pickups, UI, pause menu, boss door and timed scene changer, with each script's fields
 * filled as a scene would fill them. Child and Gun add every object to Engine.objects in creation
 * order, and that order also sets the order of a parent's children. The constructor adds to
 * whatever objects are already there; Program and JobTests inherit it to get a level per instance.
 */
using UnityEngine;
using UnityEngine.UI;

// The level, wired as its scene would be. SwitchCloseDistance is unchecked: PlayerController punches on E too.
public class Level
{
    /// <summary>
    /// Bit 8 as a layer mask. Set as the player collider's touchingLayers, it makes
    /// IsTouchingLayers(Ground) true from the start.
    /// </summary>
    public const int Ground = 1 << 8;

    public GameObject player, gunHand, pistol, rArm, attackBlock, pauseMenu, deathScreen, enemy, ammoBox, bloodBag, weapon, bossDoor;
    public PlayerController controller;
    public SwitchCloseDistance closeDistance;
    public Image healthImage;

    public Level()
    {
        player = Child(null, "Player", "Player");
        Collider2D coll = player.GetComponent<Collider2D>();
        coll.touchingLayers = Ground;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        gunHand = Child(player, "GunHand");
        pistol = Gun(gunHand, "Pistol");
        GameObject bullet = Child(null, "Bullet");
        // Kept as an inactive template; FirePoint fires copies of it.
        bullet.SetActive(false);
        Child(pistol, "FirePoint").AddComponent<FirePoint>().bullet = bullet;
        rArm = Child(player, "RArm");
        rArm.SetActive(false);
        GameObject leftHand = Child(player, "LeftHand");
        attackBlock = Child(player, "AttackBlock");
        attackBlock.SetActive(false);
        attackBlock.AddComponent<PlayerAttack>().Damage = 50;

        // The controller, SwitchCloseDistance and PlayerHealth are handed the same rArm, gunHand
        // and attackBlock objects, so the tests read one set of objects whichever script acts.
        controller = player.AddComponent<PlayerController>();
        controller.Speed = 300;
        controller.JumpForce = 500;
        controller.Coll = coll;
        controller.ground = Ground;
        controller.waitToAnotherAttack = 0.5f;
        controller.punchAudio = player.AddComponent<AudioSource>();
        controller.RArm = rArm;
        controller.GunHand = gunHand;
        controller.AttackBlock = attackBlock;

        deathScreen = Child(null, "DeathScreen");
        deathScreen.SetActive(false);
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.Blinks = 3;
        health.BlinkSeconds = 0.1f;
        health.myR = player.AddComponent<Renderer>();
        health.RArm = rArm.AddComponent<Renderer>();
        health.LArm = leftHand.AddComponent<Renderer>();
        health.DieTime = 1;
        health.Collider = coll;
        health.gunHand = gunHand;
        health.leftHand = leftHand;
        health.hurtAudio = player.AddComponent<AudioSource>();
        health.deathAudio = player.AddComponent<AudioSource>();
        health.deathInterface = deathScreen;

        // The camera and the player both sit at the origin, which the Aim test's angles rely on.
        player.AddComponent<AimingSystem>().Cam = Child(null, "Main Camera").AddComponent<Camera>();
        player.AddComponent<PickUpWeapon>().gunHand = gunHand;
        player.AddComponent<WeaponSwitch>().gunHolder = gunHand;
        closeDistance = player.AddComponent<SwitchCloseDistance>();
        closeDistance.enabled = false;
        closeDistance.RArm = rArm;
        closeDistance.GunHand = gunHand;
        closeDistance.AttackBlock = attackBlock;
        closeDistance.backToShoot = 0.5f;

        pauseMenu = Child(null, "PauseMenu");
        pauseMenu.SetActive(false);
        Child(null, "Canvas").AddComponent<PauseMenu>().pauseMenuUI = pauseMenu;
        GameObject bar = Child(null, "HealthBar");
        healthImage = bar.AddComponent<Image>();
        bar.AddComponent<HealthBar>().healthImage = healthImage;

        enemy = Child(null, "Enemy", "Enemy");
        Enemy enemyScript = enemy.AddComponent<Enemy>();
        enemyScript.health = 100;
        enemyScript.damage = 40;
        // Untagged, so neither pickup has a collider; Touch reaches them directly.
        ammoBox = Child(null, "AmmoBox");
        ammoBox.AddComponent<AmmoBox>().ammoAmount = 10;
        bloodBag = Child(null, "BloodBag");
        bloodBag.AddComponent<BloodBag>().healthAdd = 20;
        // The rifle lies loose with the Weapon tag, and so has a collider. Its bullet count starts
        // hidden, and WeaponPickup expects it shown after pickup.
        weapon = Gun(null, "Rifle", "Weapon");
        weapon.transform.GetChild(0).gameObject.SetActive(false);
        bossDoor = Child(null, "BossDoor");
        bossDoor.AddComponent<SceneToBoss>();
        SceneChanger sceneChanger = Child(null, "SceneChanger").AddComponent<SceneChanger>();
        sceneChanger.ChangeTime = 30;
        sceneChanger.NextScene = "Credits";
    }

    // A tagged object gets a collider.
    static GameObject Child(GameObject parent, string name, string tag = null)
    {
        GameObject child = new GameObject(name) { tag = tag };
        child.transform.parent = parent?.transform;
        if (tag != null)
        {
            child.AddComponent<Collider2D>();
        }
        return child;
    }

    // The bullet count is a gun's first child.
    static GameObject Gun(GameObject parent, string name, string tag = null)
    {
        GameObject gun = Child(parent, name, tag);
        // Made right after the gun and before any other child, so it is first among the gun's
        // children; the pistol's FirePoint, made later, is GetChild(1).
        GameObject count = Child(gun, "BulletCount");
        count.AddComponent<BulletUI>().bulletText = count.AddComponent<Text>();
        return gun;
    }
}
