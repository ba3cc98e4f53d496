// A plain stand-in for the Unity engine, which can't be had here: only what src/ calls, in the
// plainest way, and the frame loop that the host runs. No physics, rendering, audio or transform maths.
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute;

public class HeaderAttribute(string header) : Attribute
{
    public string header = header;
}

public class Object
{
    internal static List<GameObject> objects = new();
    internal static HashSet<GameObject> kept = new();

    public static void Destroy(GameObject obj, float t = 0f) => PlayerLoop.After(t, obj, () => objects.Remove(obj));

    public static void DontDestroyOnLoad(GameObject target) => kept.Add(target);

    public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() where T : Component
    {
        // Only the object's own active flag is checked, unlike Unity, which also skips objects
        // under an inactive parent.
        return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy is always active and takes no children, unlike Unity, which keeps the
        // original's active state and copies its children.
        GameObject copy = new GameObject(original.name + "(Clone)");
        copy.transform.localPosition = position;
        copy.transform.localRotation = rotation;
        foreach (Component component in original.components.Where(c => c != original.transform))
        {
            copy.Attach((Component)component.MemberwiseClone());
        }
        return copy;
    }
}

public class GameObject : Object
{
    public string name;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = Attach(new Transform());
        objects.Add(this);
    }

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new() => Attach(new T());

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        component.started = false;
        components.Add(component);
        component.Call("Awake", null);
        return component;
    }
}

public class Component : Object
{
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in gameObject.components.ToList())
        {
            component.Call(methodName, value);
        }
    }

    internal void Call(string methodName, object value)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => PlayerLoop.After(time, gameObject, () => Call(methodName, null));

    public static void print(object message) => Console.Error.WriteLine(message);
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Transform parent;
    /// <summary>
    /// The parent is ignored here, unlike Unity, where position is in world space.
    /// </summary>
    public Vector3 position => localPosition;
}

public class Collider : Component
{
    public bool isTrigger;
}

public class BoxCollider : Collider;

public class Rigidbody : Component
{
    public bool isKinematic;
}

public class ParticleSystem : Component
{
    bool emitting;
    public EmissionModule emission => new EmissionModule { system = this };

    public struct EmissionModule
    {
        internal ParticleSystem system;

        public bool enabled
        {
            get => system.emitting;
            set => system.emitting = value;
        }
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
}

public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion identity => new Quaternion();
    /// <summary>
    /// The angles are kept as given, unlike Unity, whose eulerAngles come back between 0 and 360.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public static class Time
{
    /// <summary>
    /// Every frame is a fixed 0.02 s here, unlike Unity's measured frame time.
    /// </summary>
    public static float deltaTime = 0.02f;
    public static float time;
}

public static class Input
{
    // What the host says is held.
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> keys = new();
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKey(string name) => keys.Contains(name);
}

public static class Application
{
    public static bool quitRequested;

    public static void Quit() => quitRequested = true;
}

// The frame loop, which the host runs once a frame.
public static class PlayerLoop
{
    static List<(float due, GameObject owner, Action act)> timers = new();

    internal static void After(float seconds, GameObject owner, Action act) => timers.Add((Time.time + seconds, owner, act));

    public static void Frame()
    {
        foreach (Component component in Object.objects.SelectMany(o => o.components).ToList())
        {
            if (component.gameObject.activeSelf && Object.objects.Contains(component.gameObject))
            {
                if (!component.started)
                {
                    component.started = true;
                    component.Call("Start", null);
                }
                component.Call("Update", null);
            }
        }
        Time.time += Time.deltaTime;
        while (timers.Find(t => t.due <= Time.time) is var timer && timer.act != null)
        {
            timers.Remove(timer);
            // As in the engine, what a removed object left to do is dropped.
            if (Object.objects.Contains(timer.owner))
            {
                timer.act();
            }
        }
    }
}
