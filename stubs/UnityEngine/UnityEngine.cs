// A plain stand-in for the Unity engine: the members that the scripts and the example call, and the
// frame loop (Engine.RunFrame). No physics or rendering: the example sets input, touching layers and
// velocities, and delivers collisions and triggers with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public enum KeyCode
{
    E,
    Q,
    Escape
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 one => new Vector3(1, 1, 1);

    /// <summary>
    /// A zero vector gives NaN components here; Unity's normalized returns a zero vector instead.
    /// </summary>
    public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
}

public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public struct LayerMask
{
    public int value;

    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;

    public static float Atan2(float y, float x) => MathF.Atan2(y, x);

    public static float Abs(float f) => Math.Abs(f);
}

public static class Time
{
    public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
}

public static class Input
{
    public static Vector3 mousePosition;
    public static HashSet<KeyCode> keysDown = new();
    public static HashSet<string> buttonsDown = new(), buttonsHeld = new();
    public static Dictionary<string, float> axes = new();

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

    public static bool GetButton(string name) => buttonsHeld.Contains(name);

    public static bool GetButtonDown(string name) => buttonsDown.Contains(name);

    public static float GetAxis(string name) => axes.GetValueOrDefault(name);

    public static float GetAxisRaw(string name) => Math.Sign(GetAxis(name));
}

public class Object
{
    /// <summary>
    /// Removes the object and its children from Engine.objects at once, whereas Unity destroys them
    /// only at the end of the current frame.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        Engine.objects.Remove(obj);
        obj.transform.children.ForEach(child => Destroy(child.gameObject));
    }

    /// <summary>
    /// The copy gets only the name, the tag and the given placement: no components, no children,
    /// and it is active even if the original is not. Unity clones the whole object, components,
    /// children and active state included.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    public string name, tag;
    public bool activeSelf = true;
    public List<Component> components = new();
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// Only sets the flag: no OnEnable or OnDisable is called and coroutines keep running. Unity
    /// calls them and stops the object's coroutines when it is deactivated.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public bool CompareTag(string value) => tag == value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value) => components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call(methodName, value));
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

// Positions and rotations are kept as set: a parent does not move its children.
public class Transform : Component
{
    public Transform parent;
    public Vector3 position, localScale = Vector3.one;
    public Quaternion rotation;

    public Quaternion localRotation { get => rotation; set => rotation = value; }

    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }

    public List<Transform> children => Engine.objects.Select(o => o.transform).Where(t => t.parent == this).ToList();

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

    public void Invoke(string methodName, float time) => StartCoroutine(InvokeAfter(methodName, time));

    private IEnumerator InvokeAfter(string methodName, float time)
    {
        yield return new WaitForSeconds(time);
        Call(methodName, null);
    }

    internal void Call(string methodName, object value)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class WaitForSeconds
{
    public float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class ScriptableObject : Object
{
}

public class Texture2D : Object
{
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Collider2D : Behaviour
{
    public int touchingLayers;

    public bool IsTouchingLayers(LayerMask mask) => (touchingLayers & mask.value) != 0;
}

public class Collision2D
{
    public GameObject gameObject;
}

public class Animator : Behaviour
{
    public Dictionary<string, object> parameters = new();

    public void SetFloat(string name, float value) => parameters[name] = value;

    public void SetBool(string name, bool value) => parameters[name] = value;

    public void SetTrigger(string name) => parameters[name] = true;
}

public class AudioSource : Behaviour
{
    public int plays;

    public void Play() => plays++;
}

public class Renderer : Behaviour
{
}

// Orthographic, on an 800 x 600 screen that shows 10 world units from bottom to top.
public class Camera : Behaviour
{
    public Vector3 ScreenToWorldPoint(Vector3 screen) => new Vector3(transform.position.x + (screen.x - 400) / 60, transform.position.y + (screen.y - 300) / 60);
}

public static class Engine
{
    public static List<GameObject> objects = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();

    // Start for each behaviour not yet started, all before any Update, then Update, then the
    // coroutines whose time has come.
    public static void RunFrame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start", null);
        }
        behaviours.Where(b => objects.Contains(b.gameObject)).ToList().ForEach(b => b.Call("Update", null));
        foreach (var waiting in routines.Where(r => r.wake <= Time.time).ToList())
        {
            routines.Remove(waiting);
            if (objects.Contains(waiting.owner.gameObject))
            {
                Step(waiting.owner, waiting.routine);
            }
        }
        Input.keysDown.Clear();
        Input.buttonsDown.Clear();
    }

    internal static void Step(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }
}
