// Stand-in for the Unity engine: objects, components, input, time and the player loop.
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    public static List<GameObject> scene = new();

    public string name;
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public Transform transform;
    List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public static GameObject Find(string name) => scene.Find(o => o.activeSelf && o.name == name);

    public static List<T> Active<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        if (activeSelf)
            (component as MonoBehaviour)?.Call("OnEnable");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    public void SetActive(bool value)
    {
        bool enable = value && !activeSelf;
        activeSelf = value;
        if (enable)
            Send("OnEnable");
    }

    public void Send(string method, params object[] args)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
            behaviour.Call(method, args);
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 position;
    public Quaternion rotation = Quaternion.Identity;

    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
    public Vector3 right => Vector3.Transform(Vector3.UnitX, rotation);
    public Vector3 up => Vector3.Transform(Vector3.UnitY, rotation);
    public Transform root => parent == null ? this : parent.root;

    public void Rotate(Vector3 axis, float angle) => rotation = Quaternion.CreateFromAxisAngle(axis, angle * MathF.PI / 180) * rotation;

    public void Translate(Vector3 translation, Space relativeTo) => position += translation;

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

    public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
    {
        this.position = position;
        this.rotation = rotation;
    }
}

public class Camera : Component
{
}

public class SerializeField : Attribute
{
}

public enum Space { World }

public enum KeyCode { Space, Escape, F, LeftShift, LeftControl, W, A, S, D }

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime => 0.02f * timeScale;
}

public static class Cursor
{
    public static bool visible = true;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
    public static HashSet<KeyCode> held = new();
    public static HashSet<KeyCode> pressed = new();
    public static float mouseX;

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

    public static float GetAxis(string axisName) =>
        axisName == "Mouse X" ? mouseX : axisName == "Vertical" ? Axis(KeyCode.W, KeyCode.S) : Axis(KeyCode.D, KeyCode.A);

    static float Axis(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
}

public static class PlayerLoop
{
    public static void Frame()
    {
        foreach (MonoBehaviour behaviour in GameObject.Active<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        if (Time.timeScale > 0)
            Pass("FixedUpdate");
        Pass("Update");
        Pass("LateUpdate");
    }

    static void Pass(string method) => GameObject.Active<MonoBehaviour>().ForEach(b => b.Call(method));
}
