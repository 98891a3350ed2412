// A stand-in for the Unity engine: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z);
public record struct Vector2(float x, float y) {
    public static Vector2 zero => default;
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}
public record struct Rect(float x, float y, float width, float height);
public record struct Color32(byte r, byte g, byte b, byte a);
public record struct RaycastHit2D(Collider2D collider) { public Transform transform => collider.transform; }
public class Transform { public Vector3 position; }
public class GUIStyle { }

public class GameObject {
    public static List<GameObject> live = new();
    public string name, tag;
    public Transform transform = new();
    public List<GameObject> children = new();
    List<Component> components = new();
    public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public static GameObject FindGameObjectWithTag(string tag) => live.Find(g => g.tag == tag);
    public void SendMessage(string method)
    {
        foreach (var c in components)
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
    }
}

public class Component {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}
public class MonoBehaviour : Component {
    // Each prefab is instantiated once, so it and its children go live, not a copy.
    public static GameObject Instantiate(GameObject prefab)
    {
        GameObject.live.Add(prefab);
        GameObject.live.AddRange(prefab.children);
        prefab.SendMessage("Awake");
        return prefab;
    }
    /// <summary>
    /// Removes the object and its direct children at once, whereas Unity destroys at the end of the
    /// frame.
    /// </summary>
    public static void Destroy(GameObject g) => GameObject.live.RemoveAll(o => o == g || g.children.Contains(o));
}
public class Animator : Component {
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}
public class SpriteRenderer : Component { public Color32 color; }
public class Collider2D : Component { }
public class ParticleEmitter : Component { public bool emit; }

public static class Physics2D {
    // A point test (direction is zero) against unit squares centred on their objects.
    public static RaycastHit2D Raycast(Vector2 point, Vector2 direction) =>
        new(GameObject.live.Select(g => g.GetComponent<Collider2D>()).FirstOrDefault(c => c != null
            && Math.Abs(point.x - c.transform.position.x) <= 0.5f && Math.Abs(point.y - c.transform.position.y) <= 0.5f));
}

public class Camera {
    public static Camera main = new();
    /// <summary>
    /// Uses a fixed scale of 100 screen pixels per world unit and ignores the camera's position and
    /// projection, which Unity takes into account.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 p) => new(p.x / 100, p.y / 100, p.z);
}
public static class Screen { public static int width = 1200, height = 900; }

public static class Input {
    public static Vector3 mousePosition;
    public static bool down, up;
    /// <summary>
    /// The button number is ignored here, while Unity reports each mouse button separately.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => down;
    public static bool GetMouseButtonUp(int button) => up;
}

public static class GUI {
    // GUI rows count from the top.
    public static bool Button(Rect r, string text, GUIStyle style)
    {
        float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
        return Input.up && x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
    }
}

public static class Random {
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}
