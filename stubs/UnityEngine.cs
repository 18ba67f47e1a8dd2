// A stand-in for the Unity engine.
global using Vector2 = UnityEngine.Vector3;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { A, D, E, Q, R, Space, LeftShift, RightShift, Escape }

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 zero => default;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);
    /// <summary>
    /// Caps t only at 1, so a negative t goes backward, unlike Unity, which clamps t to 0..1.
    /// </summary>
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Min(t, 1);
    public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) => Lerp(from, to, step / (to - from).magnitude);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Quaternion
{
    public static Quaternion identity => default;
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)MathF.Floor(f);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Time
{
    /// <summary>
    /// Fixed, unlike Unity, where deltaTime is measured each frame.
    /// </summary>
    public static float deltaTime = 0.02f;
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;
}

public static class Input
{
    static KeyCode[] now = [], last = [];
    public static bool GetKey(KeyCode key) => now.Contains(key);
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !last.Contains(key);
    public static bool GetKeyUp(KeyCode key) => !GetKey(key) && last.Contains(key);
    public static bool anyKey => now.Length > 0;
    /// <summary>
    /// Ignores the axis name and gives -1, 0 or 1 at once from A and D, unlike Unity, which smooths
    /// this axis.
    /// </summary>
    public static float GetAxis(string axis) => (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);

    public static void Frame(KeyCode[] held)
    {
        (last, now) = (now, held);
        // Update, FixedUpdate and one physics step run once each frame, in that order; in Unity,
        // fixed updates keep their own timestep and come before Update.
        Object.Broadcast("Update");
        Object.Broadcast("FixedUpdate");
        Physics2D.Step();
    }
}

public class Object
{
    internal static List<GameObject> scene = [];
    public string name;
    bool destroyed;

    public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    public static void Destroy(Object o) => o.destroyed = true;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new(original.name);
        copy.transform.position = position;
        // Copies only the components after the Transform, shallowly, and the copy starts active
        // with no children, unlike Unity, which clones the hierarchy and keeps the active state.
        copy.components.AddRange(original.components.Skip(1).Select(part => (Component)part.MemberwiseClone()));
        copy.components.ForEach(part => part.gameObject = copy);
        return copy;
    }

    internal static void Broadcast(string message)
    {
        foreach (GameObject each in scene.ToArray().Where(o => o.activeInHierarchy))
        {
            each.SendMessage(message, null);
        }
    }

    public static T[] FindObjectsOfType<T>() => scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component;

public class GameObject : Object
{
    internal List<Component> components = [];
    public Transform transform;
    bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public bool activeInHierarchy => activeSelf && this && transform.parent?.gameObject.activeInHierarchy != false;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        T part = new() { gameObject = this };
        components.Add(part);
        return part;
    }

    public void SendMessage(string method, object argument)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
        {
            MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(behaviour, found.GetParameters().Length == 1 ? [argument] : null);
        }
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new(1, 1, 1);
    public Transform parent;
    public Transform GetChild(int index) => scene.Where(o => o.transform.parent == this).ElementAt(index).transform;
}

public class Rigidbody2D : Component
{
    public float gravityScale = 1;
    public Vector2 position => transform.position;
    /// <summary>
    /// Moves the transform at once, and no gravity is simulated, unlike Unity, which moves the body
    /// in the next physics step.
    /// </summary>
    public void MovePosition(Vector2 position) => transform.position = position;
}

public class Collider2D : Component
{
    public bool enabled = true;
}

public class BoxCollider2D : Collider2D;

public record Collision2D(GameObject gameObject);

public static class Physics2D
{
    public static Vector2 gravity = new(0, -9.81f);
    static HashSet<(Collider2D, Collider2D)> ignored = [], contacts = [];

    public static void IgnoreCollision(Collider2D a, Collider2D b) => ignored.UnionWith([(a, b), (b, a)]);

    internal static void Step()
    {
        Collider2D[] boxes = [.. Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled)];
        foreach (Collider2D a in boxes)
        {
            foreach (Collider2D b in boxes.Where(b => a != b && !ignored.Contains((a, b))))
            {
                Vector3 way = b.transform.position - a.transform.position, reach = (a.transform.localScale + b.transform.localScale) / 2;
                float overlapX = reach.x - Math.Abs(way.x), overlapY = reach.y - Math.Abs(way.y);
                if (a.GetComponent<Rigidbody2D>() && !b.GetComponent<Rigidbody2D>() && overlapX > 0 && overlapY > 0)
                {
                    a.transform.position -= overlapX < overlapY ? new Vector3(Math.Sign(way.x) * overlapX, 0) : new Vector3(0, Math.Sign(way.y) * overlapY);
                }
                bool touching = overlapX >= -0.01f && overlapY >= -0.01f;
                if (touching ? contacts.Add((a, b)) : contacts.Remove((a, b)))
                {
                    a.gameObject.SendMessage(touching ? "OnCollisionEnter2D" : "OnCollisionExit2D", new Collision2D(b.gameObject));
                }
            }
        }
    }
}

public class Animator : MonoBehaviour
{
    public Dictionary<string, (float at, string function)[]> clips = [];
    string state = "";
    float time;

    public void Play(string state) => (this.state, time) = (state, 0);

    void Update()
    {
        float from = time, to = time += Time.deltaTime;
        foreach ((float at, string function) in clips.GetValueOrDefault(state, []).Where(e => e.at >= from && e.at < to))
        {
            gameObject.SendMessage(function, null);
        }
    }
}

public class Playable : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class ParticleSystem : Playable;

public class AudioSource : Playable;
