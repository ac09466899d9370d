// Stand-in for the Unity engine: bodies, colliders and wheels.
namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;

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

    public void GetWorldPose(out Vector3 pos, out Quaternion quat)
    {
        pos = transform.position;
        quat = transform.rotation * Quaternion.CreateFromAxisAngle(Vector3.UnitY, steerAngle * MathF.PI / 180);
    }
}

public enum ForceMode { Impulse }
