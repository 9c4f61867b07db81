// Stand-in for the Unity engine, which can't be had here: only the members that src/ calls, and a
// GameObject with SendMessage so that a host can drive the components as the engine would.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public float sqrMagnitude => x * x + y * y + z * z;

    // A vector too short to have a direction normalizes to zero rather than NaN.
    public Vector3 normalized
    {
        get
        {
            float magnitude = (float)System.Math.Sqrt(sqrMagnitude);
            return magnitude > 1e-5f ? this * (1.0f / magnitude) : new Vector3();
        }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public record struct Color(float r, float g, float b, float a)
{
    public static readonly Color black = new Color(0, 0, 0, 1);
    public static readonly Color clear = new Color(0, 0, 0, 0);
    public static readonly Color green = new Color(0, 1, 0, 1);
}

public static class Time
{
    // The host sets it each frame.
    public static float deltaTime;
}

public class Material
{
    public Color color = new Color(1, 1, 1, 1);
}

public class GameObject
{
    public readonly Transform transform;
    private readonly List<Component> components = new List<Component>();

    public GameObject()
    {
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component
    {
        return components.Find(component => component is T) as T;
    }

    // Calls the named method, private ones too, on every component that has it.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;

    public T GetComponent<T>() where T : Component
    {
        return gameObject.GetComponent<T>();
    }
}

public class Transform : Component
{
    public Vector3 position;
}

public class Collider : Component
{
}

public class Renderer : Component
{
    public Material material = new Material();
}

public class MonoBehaviour : Component
{
}
