/*
 * Counts ChangeTime down by each frame's duration and loads the NextScene scene once it reaches
 * zero or below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public float ChangeTime;
    public string NextScene;

    // Update is called once per frame
    void Update()
    {
        ChangeTime = ChangeTime - Time.deltaTime;
        if (ChangeTime <= 0)
        {
            SceneManager.LoadScene(NextScene);
        }
    }
}
