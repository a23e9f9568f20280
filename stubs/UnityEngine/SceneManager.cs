// Part of the plain stand-in for the Unity engine (see UnityEngine.cs).
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string loadedScene;

    public static void LoadScene(string sceneName)
    {
        loadedScene = sceneName;
        Engine.objects.Clear();
    }
}
