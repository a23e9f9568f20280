/*
 * On entering an Enemy trigger, deals Damage through Enemy.TakeDamage and deactivates its own
 * object, so it registers no more hits until something reactivates it.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    public int Damage;

    // Start is called before the first frame update
    void Start()
    {
    }

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            collision.gameObject.GetComponent<Enemy>().TakeDamage(Damage);
            this.gameObject.SetActive(false);
        }
    }
}
