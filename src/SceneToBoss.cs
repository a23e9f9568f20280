/*
 * Trigger zone that loads the BossEncounter scene as soon as a Player-tagged collider enters it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneToBoss : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("BossEncounter");
        }
    }
}
