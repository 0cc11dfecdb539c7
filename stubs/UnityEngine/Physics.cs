// Stand-in for the Unity engine, which is not rebuilt: plain physics for unit cubes of mass 1 over static colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    // A static collider, whose top is at its transform's height
    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        // The seconds of one physics step
        const float Step = 0.02f;

        public Vector3 velocity, angularVelocity;

        // The collider's object that the body rests on, if any
        GameObject touching;

        public Vector3 position => transform.position;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

        public void AddTorque(Vector3 torque) => angularVelocity += torque * Step;

        public bool IsSleeping() => touching != null && velocity.y == 0;

        // Falls and turns for a step, rests on a collider's top, and hears when it touches or leaves one
        internal void Simulate(Collider[] colliders)
        {
            velocity += Vector3.up * (-9.81f * Step);
            transform.position += velocity * Step;
            var turn = angularVelocity * (Step / 2);
            transform.localRotation = (new Quaternion(turn.x, turn.y, turn.z, 1) * transform.localRotation).normalized;
            var ground = colliders.FirstOrDefault(collider => position.y - 0.5f <= collider.transform.position.y);
            if (ground != null)
            {
                transform.position = new Vector3(position.x, ground.transform.position.y + 0.5f, position.z);
                velocity = angularVelocity = default;
                transform.localRotation = Settle(transform.localRotation);
            }
            if (ground?.gameObject == touching)
                return;
            if (touching != null)
                gameObject.SendMessage("OnCollisionExit", new Collision { gameObject = touching });
            touching = ground?.gameObject;
            if (touching != null)
                gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = touching });
        }

        // Turns the face nearest up straight up
        static Quaternion Settle(Quaternion r)
        {
            var angles = r.eulerAngles;
            // The heights of the body's x, y and z axes
            float x = 2 * (r.x * r.y + r.w * r.z), y = 1 - 2 * (r.x * r.x + r.z * r.z), z = 2 * (r.y * r.z - r.w * r.x);
            if (Math.Abs(z) > Math.Max(Math.Abs(x), Math.Abs(y)))
                return Quaternion.Euler(z < 0 ? 90 : 270, angles.y, 0);
            return Quaternion.Euler(0, angles.y, MathF.Round(angles.z / 90) * 90);
        }
    }
}
