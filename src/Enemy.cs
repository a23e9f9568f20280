/*
 * Holds an enemy's health and destroys the enemy once hits bring it to 0 or below; any
 * Player-tagged object that collides with it loses damage health.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int health;

    public int damage;

    public void TakeDamage(int Damage)
    {
        health -= Damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<PlayerHealth>().TakeDamage(damage);
        }
    }
}
