// A plain stand-in for the Unity engine, not Unity: only what the script and the example call.
global using Vector3 = System.Numerics.Vector3;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum ForceMode
{
    VelocityChange
}

public struct Quaternion
{
    public static Quaternion identity;
}

public record WaitForSeconds(float seconds);

public record struct RaycastHit(Collider collider);

public class GameObject
{
    public static List<GameObject> scene = new();
    public string tag;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject()
    {
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public bool CompareTag(string tag) => this.tag == tag;

    public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.CompareTag(tag));
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 right = Vector3.UnitX; // No rotation here
}

// A sphere of radius 1 around its object
public class Collider : Component
{
}

public class Rigidbody : Component
{
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
    {
        direction = Vector3.Normalize(direction);
        hit = new((from o in GameObject.scene
                   let toCentre = o.transform.position - origin
                   let along = Vector3.Dot(toCentre, direction)
                   where along >= 0 && toCentre.LengthSquared() - along * along <= 1
                   orderby along
                   select o.GetComponent<Collider>()).FirstOrDefault(c => c != null));
        return hit.collider != null;
    }
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public class MonoBehaviour : Component
{
    static float time;
    static PriorityQueue<IEnumerator, float> waiting = new();

    public void StartCoroutine(IEnumerator routine) => Run(routine);

    static void Run(IEnumerator routine)
    {
        // A coroutine that yields anything but WaitForSeconds stops here, unlike Unity, which
        // resumes it on a later frame.
        if (routine.MoveNext() && routine.Current is WaitForSeconds wait)
        {
            waiting.Enqueue(routine, time + wait.seconds);
        }
    }

    /// <summary>
    /// Copies only the tag, the position and a fresh Rigidbody, ignoring rotation, unlike Unity,
    /// which clones every component with its values.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject { tag = original.tag };
        copy.transform.position = position;
        if (original.GetComponent<Rigidbody>() != null)
        {
            copy.AddComponent<Rigidbody>();
        }
        return copy;
    }

    // Starts each behaviour, then wakes waiting coroutines in time order until that second.
    public static void Play(float seconds)
    {
        foreach (var behaviour in GameObject.scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()))
        {
            // Only a non-public Start is found and called, unlike Unity, which also calls a public
            // one.
            behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
        while (waiting.TryPeek(out _, out time) && time <= seconds)
        {
            Run(waiting.Dequeue());
        }
    }
}
