/*
 * Escape toggles the shared pause flag, shows the menu to match, and sets timeScale to 0 while
 * paused and 1 otherwise.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public static bool isPaused = false;

    public GameObject pauseMenuUI;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isPaused = !isPaused;
            pauseMenuUI.SetActive(isPaused);
            Time.timeScale = isPaused ? 0f : 1f;
        }
    }
}
