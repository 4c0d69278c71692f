// A plain stand-in for the parts of Unity that the scripts call: not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>Clones the original's GameObject and components; their references to the original's point at the clones.</summary>
    public static T Instantiate<T>(T original, Transform parent) where T : Component
    {
        var copy = new GameObject(original.gameObject.name);
        copy.SetActive(false);
        copy.components.Clear();
        var map = new Dictionary<object, object> { [original.gameObject] = copy };
        foreach (var c in original.gameObject.components) map[c] = c.MemberwiseClone();
        foreach (var c in map.Values.OfType<Component>())
        {
            for (var t = c.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(StandIn.Fields | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is object v && map.TryGetValue(v, out var clone)) f.SetValue(c, clone);
            if (c is MonoBehaviour b) b.awoken = b.started = false;
            copy.components.Add(c);
        }
        copy.transform.parent = parent;
        copy.SetActive(original.gameObject.activeSelf);
        return (T)map[original];
    }

    /// <summary>At once, not at the end of the frame.</summary>
    public static void Destroy(GameObject gameObject)
    {
        gameObject.SetActive(false);
        StandIn.world.Remove(gameObject);
    }
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    public bool activeSelf { get; private set; } = true;
    public Transform transform => GetComponent<Transform>();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        StandIn.world.Add(this);
    }

    /// <summary>A RectTransform replaces the Transform.</summary>
    public T AddComponent<T>() where T : Component, new()
    {
        if (typeof(Transform).IsAssignableFrom(typeof(T))) components.Remove(transform);
        var c = new T { gameObject = this };
        components.Add(c);
        if (activeSelf) (c as MonoBehaviour)?.Enable();
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (value == activeSelf) return;
        activeSelf = value;
        foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            if (value) b.Enable(); else b.Send("OnDisable");
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;

    internal void Send(string message) => GetType().GetMethod(message, StandIn.Fields)?.Invoke(this, null);

    internal void Enable()
    {
        if (!awoken) { awoken = true; Send("Awake"); }
        Send("OnEnable");
    }
}

public class ScriptableObject : Object { }

/// <summary>No hierarchy maths: localPosition is position; rotation is only forward.</summary>
public class Transform : Component
{
    public Vector3 position, localScale = Vector3.one, forward = new Vector3(0, 0, 1);
    public Transform parent;
    public Vector3 localPosition { get => position; set => position = value; }
    public void LookAt(Vector3 worldPosition) => forward = (worldPosition - position).normalized;
}

public class RectTransform : Transform { }

public class Camera : Component
{
    public static Camera main => StandIn.Live<Camera>().FirstOrDefault();
}

/// <summary>Every collider is a sphere.</summary>
public class Collider : Component
{
    public float radius = 0.5f;
}

public struct RaycastHit
{
    public Collider collider;
    public float distance;
}

public static class Physics
{
    public static Collider[] OverlapSphere(Vector3 position, float radius) =>
        StandIn.Live<Collider>().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit { distance = maxDistance };
        foreach (var c in StandIn.Live<Collider>())
        {
            var to = c.transform.position - origin;
            float along = Vector3.Dot(to, direction.normalized), miss = Vector3.Distance(to, direction.normalized * along);
            // NaN where the ray passes the sphere by.
            float distance = along - (float)Math.Sqrt(c.radius * c.radius - miss * miss);
            if (distance >= 0 && distance <= hitInfo.distance)
                hitInfo = new RaycastHit { collider = c, distance = distance };
        }
        return hitInfo.collider != null;
    }
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;

    /// <summary>An impulse away from the centre, weaker towards the edge of the radius, none beyond.</summary>
    public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        var away = transform.position - explosionPosition;
        if (away.magnitude <= explosionRadius)
            velocity += away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius) / mass);
    }
}

public class AudioClip : Object { }
public class Sprite : Object { }
public class Collision { }

public class AudioSource : Component
{
    public AudioClip clip;
    public float pitch = 1;
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
}

public class Animator : Component
{
    /// <summary>Stand-in only: the triggers set so far.</summary>
    public List<string> Triggers { get; } = new List<string>();
    public void SetTrigger(string name) => Triggers.Add(name);
}

public enum CursorLockMode { None, Locked }
public enum KeyCode { Escape }

public static class Cursor
{
    public static bool visible = true;
    public static CursorLockMode lockState;
}

public static class Input
{
    internal static KeyCode[] keysDown = { };
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
    public static float timeScale = 1;
}

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public class SpaceAttribute : Attribute { }
public class SerializeField : Attribute { }

/// <summary>Stand-in only, not Unity's: the host's part in a run or a test.</summary>
public static class StandIn
{
    internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static List<GameObject> world = new List<GameObject>();

    internal static IEnumerable<T> Live<T>() => world.ToArray().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>().ToArray());

    /// <summary>One frame of the given length with the keys that went down in it: Start where due, then Update.</summary>
    public static void Frame(float seconds, params KeyCode[] keysDown)
    {
        Input.keysDown = keysDown;
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var b in Live<MonoBehaviour>().Where(b => !b.started)) { b.started = true; b.Send("Start"); }
        foreach (var b in Live<MonoBehaviour>().Where(b => b.started)) b.Send("Update");
        Input.keysDown = new KeyCode[0];
    }

    /// <summary>Sets a serialized field by name, as the inspector does.</summary>
    public static void Set(object target, string field, object value) => target.GetType().GetField(field, Fields).SetValue(target, value);

    /// <summary>Ends the live objects, and with them the tweens.</summary>
    internal static void End()
    {
        foreach (var o in world.ToArray()) o.SetActive(false);
        world.Clear();
    }

    /// <summary>A fresh world: no live objects, time 0 at scale 1, the cursor as at start.</summary>
    public static void NewWorld()
    {
        End();
        Time.time = 0;
        Time.timeScale = 1;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }
}
