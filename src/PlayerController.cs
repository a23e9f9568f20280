/*
 * Drives the player. Each frame it reads jump input, horizontal movement and the E punch, then
 * updates the Jumping and Falling animator flags. The static Attacking flag, which other scripts
 * read, blocks a second punch until the AttackAgain coroutine clears it after waitToAnotherAttack
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private Animator ani;
    private bool JumpPressed;
    private Rigidbody2D Rb;
    public static bool Attacking = false;

    public float Speed;
    public float JumpForce;
    public Collider2D Coll;

    public LayerMask ground;
    public float waitToAnotherAttack;

    public AudioSource punchAudio;


    public GameObject RArm;
    public GameObject GunHand;
    public GameObject AttackBlock;
    public float backToShoot;

    void Start()
    {
        Rb = GetComponent<Rigidbody2D>();
        ani = GetComponent<Animator>();
    }


    void Update()
    {
        // GetButton is true on every frame the button is held, so jump() runs each of those frames
        // but only acts while Coll touches the ground layer.
        if (Input.GetButton("Jump"))
        {
            JumpPressed = true;
            jump();

        }
        Move();

        Attack();

        SwitchAnimation();
    }

    private void Move()
    {
        // kind of movement input
        float HDirection = Input.GetAxis("Horizontal");
        float running = Input.GetAxisRaw("Horizontal");

        //move player (sprite)
        Rb.velocity = new Vector2(HDirection * Speed * Time.fixedDeltaTime, Rb.velocity.y);

        //animation from run

        ani.SetFloat("Running", Mathf.Abs(running));
        // The ±0.1 dead zone leaves the facing unchanged near standstill; moving left turns the
        // player 180° about Y, which also mirrors its children.
        if (Rb.velocity.x > 0.1f)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        if (Rb.velocity.x < -0.1f)
        {
            transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
    }

    private void jump()
    {
        if (JumpPressed && Coll.IsTouchingLayers(ground))
        {
            // Velocity is set, not added: JumpForce 500 with a fixedDeltaTime of 0.02 gives an
            // upward speed of 10.
            Rb.velocity = new Vector2(Rb.velocity.x, JumpForce * Time.fixedDeltaTime);
            ani.SetBool("Jumping", true);
            JumpPressed = false;
        }
    }

    private void SwitchAnimation()
    {
        if (Rb.velocity.y < 0)
        {
            ani.SetBool("Jumping", false);
            ani.SetBool("Falling", true);
        }
        if (Coll.IsTouchingLayers(ground))
        {
            ani.SetBool("Falling", false);
        }
    }

    void Attack()
    {


        // A punch starts only if no punch is running, FirePoint reports no shot in progress and
        // the game is not paused.
        if (Attacking == false && Input.GetKeyDown(KeyCode.E) && FirePoint.IsShooting == false && PauseMenu.isPaused == false)
        {
            RArm.SetActive(true);
            AttackBlock.SetActive(true);
            GunHand.SetActive(false);
            punchAudio.Play();
            Attacking = true;
            ani.SetTrigger("Punch");
            StartCoroutine(AttackAgain());
        }
    }

    private IEnumerator AttackAgain()
    {
        yield return new WaitForSeconds(waitToAnotherAttack);
        RArm.SetActive(false);
        GunHand.SetActive(true);
        Attacking = false;
    }
}
