// A plain stand-in for the Unity engine, not Unity: objects, the frame loop, physics and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static T FindObjectOfType<T>() => PlayerLoop.Components<T>().FirstOrDefault();
    /// <summary>
    /// Removes the object from the loop at once, unlike Unity, whose Destroy waits for the end of
    /// the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => PlayerLoop.objects.Remove(obj);
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public Transform transform;
    public int layer;
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        PlayerLoop.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        // Every yield waits one frame whatever it returns, unlike Unity, which honours
        // instructions such as WaitForSeconds.
        if (routine.MoveNext()) PlayerLoop.coroutines.Add(routine);
    }
}

public class Collider : Component { }
public class SphereCollider : Collider { public float radius = 0.5f; }
public class Rigidbody : Component { public Vector3 velocity; }
public class MeshRenderer : Component { public Material material = new(); }
public class Material { public Color color = Color.white; }

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 up => rotation * Vector3.up;
    public void Rotate(Vector3 axis, float angle) => localRotation *= Quaternion.AngleAxis(angle, axis);
}

public static class PlayerLoop
{
    public static List<GameObject> objects = new();
    internal static List<IEnumerator> coroutines = new();
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(Collider, Collider)> contacts = new();

    public static void Frame()
    {
        Send(Components<MonoBehaviour>().Where(started.Add), "Start");
        Send(Components<MonoBehaviour>(), "FixedUpdate");
        Step();
        Send(Components<MonoBehaviour>(), "Update");
        coroutines.RemoveAll(routine => !routine.MoveNext());
        Input.axes.Clear();
        Input.keysUp.Clear();
    }

    internal static List<T> Components<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    static void Step()
    {
        foreach (Rigidbody body in Components<Rigidbody>())
        {
            // Bodies move by velocity alone, with no gravity or collision response, unlike a
            // default Unity Rigidbody.
            body.transform.position += body.velocity * 0.02f;
            SphereCollider own = body.GetComponent<SphereCollider>();
            foreach (SphereCollider other in Components<SphereCollider>().Where(c => c != own))
            {
                bool touching = Vector3.Distance(own.transform.position, other.transform.position) < own.radius + other.radius;
                if (touching ? contacts.Add((own, other)) : contacts.Remove((own, other)))
                {
                    string message = touching ? "OnTriggerEnter" : "OnTriggerExit";
                    Send(own.gameObject.components.OfType<MonoBehaviour>(), message, other);
                    Send(other.gameObject.components.OfType<MonoBehaviour>(), message, own);
                }
            }
        }
    }

    static void Send(IEnumerable<MonoBehaviour> behaviours, string message, params object[] args)
    {
        foreach (MonoBehaviour behaviour in behaviours.ToList())
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
    }
}

public enum KeyCode { Mouse0 }

public enum CursorLockMode { None, Locked }

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static List<KeyCode> keysUp = new();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
}

public static class Cursor
{
    public static bool visible = true;
    public static CursorLockMode lockState;
}

public struct RaycastHit { public Transform transform; }

public static class Physics
{
    public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) => SphereCastAll(origin, 0, direction, maxDistance, ~(1 << 2));
    public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => SphereCastAll(origin, 0, direction, maxDistance, layerMask).Length > 0;

    public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
    {
        Vector3 d = direction.normalized;
        // A sphere that contains the origin counts as a hit, unlike Unity raycasts, which skip
        // colliders they start inside.
        return PlayerLoop.Components<SphereCollider>()
            .Where(c => (layerMask >> c.gameObject.layer & 1) == 1)
            .Where(c => Vector3.Distance(origin + d * Math.Clamp(Vector3.Dot(c.transform.position - origin, d), 0, maxDistance), c.transform.position) <= c.radius + radius)
            .Select(c => new RaycastHit { transform = c.transform }).ToArray();
    }
}

public static class LayerMask
{
    static List<string> names = File.ReadLines(AppContext.BaseDirectory + "ProjectSettings/TagManager.asset")
        .Where(line => line.StartsWith("  -")).Select(line => line.Trim(' ', '-')).ToList();
    /// <summary>
    /// An unknown name adds 1 &lt;&lt; -1, the sign bit, unlike Unity, which skips it; repeated
    /// names are summed, not ORed.
    /// </summary>
    public static int GetMask(params string[] layerNames) => layerNames.Sum(name => 1 << names.IndexOf(name));
}
