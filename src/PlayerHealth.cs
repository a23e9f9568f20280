/*
 * Keeps player health in a static field, so the value outlives this component and scene loads, and
 * mirrors it into HealthBar. A hit that lands outside the invulnerability window lowers Health and
 * blinks the renderers. At zero it also disables the collider and both hands, plays the death
 * animation and sound, shows deathInterface and destroys the player after DieTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public int Blinks;

    public float BlinkSeconds;

    public Renderer myR;

    public Renderer RArm;

    public Renderer LArm;

    public float DieTime;

    const int MaxHealth = 100;

    public static int Health = MaxHealth;

    public Collider2D Collider;

    public Rigidbody2D Rb;

    public GameObject gunHand;

    public GameObject leftHand;

    public AudioSource hurtAudio;

    public AudioSource deathAudio;

    private Animator ani;

    float invulnerableTime = 1.5f;

    bool beAttacked = false;

    public GameObject deathInterface;

    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
        HealthBar.healthMax = MaxHealth;
        // The bar receives the current static Health, not MaxHealth, so damage taken earlier still
        // shows.
        HealthBar.healthCurrent = Health;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// beAttacked gives invulnerableTime (1.5 s) of invulnerability after each hit, during which
    /// further damage is ignored.
    /// </summary>
    public void TakeDamage(int Damage)
    {
        if (beAttacked == false)
        {
            beAttacked = true;

            Health = Health - Damage;

            // Damage past zero is clamped: Health 30 taking 50 gives -20, stored as 0, which
            // triggers the death branch below.
            if (Health <= 0)
            {
                Health = 0;
            }
            else
            {
                hurtAudio.Play();
            }

            HealthBar.healthCurrent = Health;

            BlinkPlayer(Blinks, BlinkSeconds);

            if (Health == 0)
            {
                Collider.enabled = false;
                gunHand.SetActive(false);
                leftHand.SetActive(false);
                ani.SetTrigger("Death");
                deathAudio.Play();

                // Invoke looks KillPlayer up by its name string, so renaming that method breaks
                // the delayed destroy.
                Invoke("KillPlayer", DieTime);

                deathInterface.SetActive(true);
            }
            StartCoroutine(NotBeAttack());
        }
    }

    void KillPlayer()
    {
        Destroy(gameObject);
    }

    void BlinkPlayer(int Blinks, float Seconds)
    {
        StartCoroutine(Blink(Blinks, Seconds));
    }

    IEnumerator Blink(int Blinks, float Seconds)
    {
        for (int i = 0; i < Blinks; i++)
        {
            myR.enabled = !myR.enabled;
            RArm.enabled = !RArm.enabled;
            LArm.enabled = !LArm.enabled;
            yield return new WaitForSeconds(Seconds);
        }

        // Each pass flips the renderers, so an odd Blinks count would leave them hidden; these
        // lines force all three visible at the end.
        myR.enabled = true;
        RArm.enabled = true;
        LArm.enabled = true;
    }

    IEnumerator NotBeAttack()
    {
        yield return new WaitForSeconds(invulnerableTime);
        beAttacked = false;
    }
}
