// Part of the plain stand-in for the Unity engine (see UnityEngine.cs).
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

public class Image : Component
{
    public float fillAmount;
}
