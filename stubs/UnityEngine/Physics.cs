// A stand-in for the Unity engine: rigidbodies and colliders. There is no simulation: nothing falls
// and nothing moves by itself; forces only change the velocities that a body keeps, and contact is
// the overlap of boxes (Engine.Contacts).
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public RigidbodyConstraints constraints;
        public Vector3 velocity, angularVelocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
            => velocity = Keep(velocity, velocity + Change(force, mode), (int)constraints);

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
            => angularVelocity = Keep(angularVelocity, angularVelocity + Change(torque, mode), (int)constraints >> 3);

        // The body goes to the position, save along the axes that its constraints freeze.
        public void MovePosition(Vector3 position) => transform.position = Keep(transform.position, position, (int)constraints);

        Vector3 Change(Vector3 push, ForceMode mode) => mode switch
        {
            ForceMode.Force => push * (Engine.fixedDeltaTime / mass),
            ForceMode.Impulse => push / mass,
            _ => push,
        };

        // Bits 2, 4 and 8 of the flags freeze x, y and z.
        static Vector3 Keep(Vector3 old, Vector3 wanted, int frozen) => new Vector3(
            (frozen & 2) != 0 ? old.x : wanted.x, (frozen & 4) != 0 ? old.y : wanted.y, (frozen & 8) != 0 ? old.z : wanted.z);
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        // The boxes: the position, and half the lossy scale each way.
        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 reach = (Abs(transform.lossyScale) + Abs(other.transform.lossyScale)) / 2f;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }

        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }
}
