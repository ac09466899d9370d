// Stand-in for the Unity engine.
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

    /// <summary>
    /// Adding a component calls OnEnable alone, while Unity calls Awake before it.
    /// </summary>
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

    /// <summary>
    /// Deactivating sends no OnDisable, while Unity sends it.
    /// </summary>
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

    /// <summary>
    /// Only non-public methods are found, so a public Start or Update is never called, while Unity
    /// calls those too.
    /// </summary>
    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.Identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + Vector3.Transform(localPosition, parent.rotation);
        set => localPosition = parent == null ? value : Vector3.Transform(value - parent.position, Quaternion.Inverse(parent.rotation));
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
    public Vector3 right => Vector3.Transform(Vector3.UnitX, rotation);
    public Vector3 up => Vector3.Transform(Vector3.UnitY, rotation);
    public Transform root => parent?.root ?? this;

    public void Rotate(Vector3 axis, float angle) => rotation = Quaternion.CreateFromAxisAngle(axis, angle * MathF.PI / 180) * rotation;

    public void Translate(Vector3 translation, Space relativeTo) => position += translation;

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

    public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
    {
        this.position = position;
        this.rotation = rotation;
    }
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;
    internal HashSet<Collider> inside = new();

    public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
}

public class Collider : Component
{
    public bool isTrigger;
    public float radius;
}

public class Collision
{
    public GameObject gameObject;
}

public class WheelCollider : Component
{
    public float motorTorque;
    public float brakeTorque;
    public float steerAngle;

    /// <summary>
    /// The pose is the wheel transform turned by steerAngle, without the suspension travel and
    /// rolling spin Unity adds.
    /// </summary>
    public void GetWorldPose(out Vector3 pos, out Quaternion quat)
    {
        pos = transform.position;
        quat = transform.rotation * Quaternion.CreateFromAxisAngle(Vector3.UnitY, steerAngle * MathF.PI / 180);
    }
}

public enum ForceMode { Impulse }

public static class Physics
{
    public static void Simulate(float step)
    {
        foreach (WheelCollider wheel in GameObject.Active<WheelCollider>())
        {
            Transform car = wheel.transform.root;
            Rigidbody body = car.GetComponent<Rigidbody>();
            float speed = Vector3.Dot(body.velocity, car.forward) + wheel.motorTorque / body.mass * step;
            speed = MathF.Sign(speed) * MathF.Max(0, MathF.Abs(speed) - wheel.brakeTorque / body.mass * step);
            car.Rotate(car.up, wheel.steerAngle * speed * step);
            body.velocity = car.forward * speed + Vector3.UnitY * body.velocity.Y;
        }
        foreach (Rigidbody body in GameObject.Active<Rigidbody>())
        {
            Transform moved = body.transform;
            float from = moved.position.Y;
            body.velocity.Y -= 9.81f * step;
            moved.position += body.velocity * step;
            List<Collider> others = GameObject.Active<Collider>().FindAll(c => c.transform.root != moved.root);
            Collider floor = others.Find(c => !c.isTrigger && c.transform.position.Y >= moved.position.Y);
            if (floor != null)
            {
                moved.position = moved.position with { Y = floor.transform.position.Y };
                body.velocity.Y = 0;
                if (from > floor.transform.position.Y)
                    body.gameObject.Send("OnCollisionEnter", new Collision { gameObject = floor.gameObject });
            }
            foreach (Collider trigger in others.Where(c => c.isTrigger))
            {
                bool near = Vector3.Distance(moved.position, trigger.transform.position) <= trigger.radius;
                if (near ? body.inside.Add(trigger) : body.inside.Remove(trigger))
                    body.gameObject.Send(near ? "OnTriggerEnter" : "OnTriggerExit", trigger);
            }
        }
    }
}

public class Camera : Component { }

public class SerializeField : Attribute { }

public class DefaultExecutionOrder(int order) : Attribute { public int order = order; }

public enum Space { World }

public enum KeyCode { Space, Escape, F, LeftShift, LeftControl, W, A, S, D }

public static class Vectors
{
    extension(Vector3 vector)
    {
        public float x => vector.X;
        public float y => vector.Y;
        public float z => vector.Z;
        public float magnitude => vector.Length();
        public static Vector3 up => Vector3.UnitY;
    }

    extension(Quaternion)
    {
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards = default) =>
            Quaternion.CreateFromRotationMatrix(System.Numerics.Matrix4x4.CreateWorld(Vector3.Zero, -forward, upwards == default ? Vector3.UnitY : upwards));
    }
}

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// Fixed 0.02 s per frame scaled by timeScale, while Unity measures real frame time.
    /// </summary>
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

    /// <summary>
    /// Returns raw -1, 0 or 1 at once and reads any other axis name as D/A, while Unity smooths
    /// keyboard axes and throws on unknown names.
    /// </summary>
    public static float GetAxis(string axisName) =>
        axisName == "Mouse X" ? mouseX : axisName == "Vertical" ? Axis(KeyCode.W, KeyCode.S) : Axis(KeyCode.D, KeyCode.A);

    static float Axis(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
}

public static class PlayerLoop
{
    /// <summary>
    /// One FixedUpdate and physics step per frame while timeScale is above zero, while Unity's
    /// count follows elapsed time.
    /// </summary>
    public static void Frame()
    {
        foreach (MonoBehaviour behaviour in GameObject.Active<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        if (Time.timeScale > 0)
        {
            Pass("FixedUpdate");
            Physics.Simulate(0.02f);
        }
        Pass("Update");
        Pass("LateUpdate");
    }

    static void Pass(string method) =>
        GameObject.Active<MonoBehaviour>().OrderBy(b => b.GetType().GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0).ToList().ForEach(b => b.Call(method));
}
