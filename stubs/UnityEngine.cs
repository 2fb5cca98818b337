// Stand-in for the Unity engine, which does not run here: what the scripts and the start call, a
// frame step, and physics in y.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
}

public record struct Quaternion(float x, float y, float z, float w);
public enum KeyCode { Space, LeftShift, Escape }
public enum ForceMode { Impulse, Acceleration }
public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }
/// <summary>
/// Fixed at 1/60 second, whereas Unity's deltaTime is the measured length of the last frame.
/// </summary>
public static class Time { public static float deltaTime => 1 / 60f; }
/// <summary>
/// True on every frame the key is in the set, whereas Unity's GetKeyDown is true only on the frame
/// the key goes down.
/// </summary>
public static class Input { public static HashSet<KeyCode> keys = new(); public static bool GetKeyDown(KeyCode key) => keys.Contains(key); }
public static class Application { public static bool quit; public static void Quit() => quit = true; }
public class Component { public GameObject gameObject; public Transform transform => gameObject.transform; }
public class Transform : Component { public Vector3 position, localScale = new(1, 1, 1); public Quaternion rotation; }
public class MonoBehaviour : Component { }
public class Collider : Component { public bool isTrigger; }
public class BoxCollider : Collider { public Vector3 size = new(1, 1, 1); }

public class Rigidbody : Component
{
    public Vector3 velocity;
    /// <summary>
    /// Only the y part of the force is applied, whereas Unity applies all three axes.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode) => velocity.y += mode == ForceMode.Impulse ? force.y : force.y * Time.deltaTime;
}

public class GameObject
{
    public static List<GameObject> all = new();
    public string name;
    public Transform transform;
    List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Unity calls these private methods by name.
    void Call(string method, params object[] args)
    {
        foreach (var script in components.OfType<MonoBehaviour>())
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, args);
    }

    public static void Step()
    {
        if (SceneManager.next is int scene)
        {
            SceneManager.next = null;
            all.Clear();
            SceneManager.build(scene);
            all.ForEach(o => o.Call("Start"));
        }
        foreach (var body in all.SelectMany(o => o.components.OfType<Rigidbody>()))
        {
            Transform t = body.transform;
            body.velocity.y -= 9.81f * Time.deltaTime;
            t.position.y += body.velocity.y * Time.deltaTime;
            BoxCollider box = body.gameObject.GetComponent<BoxCollider>();
            foreach (var other in all.SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c != box))
            {
                Vector3 p = other.transform.position, size = Size(other) + Size(box);
                if (size.x <= 2 * Math.Abs(p.x - t.position.x) || size.y <= 2 * Math.Abs(p.y - t.position.y))
                    continue;
                if (other.isTrigger)
                    body.gameObject.Call("OnTriggerEnter", other);
                else
                {
                    t.position.y = p.y + size.y / 2;
                    body.velocity.y = 0;
                }
            }
        }
        all.ForEach(o => o.Call("Update"));
    }

    static Vector3 Size(BoxCollider c) => new(c.size.x * c.transform.localScale.x, c.size.y * c.transform.localScale.y, 0);
}
