// Stand-in for the Unity engine (not Unity's code): positions, orientations and their arithmetic.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position.Plus(parent.rotation.Rotate(localPosition));
            set => localPosition = parent == null ? value : parent.rotation.Inverse().Rotate(value.Minus(parent.position));
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation.Times(localRotation);
            set => localRotation = parent == null ? value : parent.rotation.Inverse().Times(value);
        }

        /// <summary>Setting it keeps the world position and orientation; the child then follows the parent.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 keptPosition = position;
                Quaternion keptRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keptPosition;
                rotation = keptRotation;
            }
        }

        public void LookAt(Transform target) => LookAt(target.position);

        /// <summary>Turns local +z to the point, world up kept.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition.Minus(position);
            if (d.Length == 0) return;
            float yaw = MathF.Atan2(d.x, d.z), pitch = MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            rotation = new Quaternion(0, MathF.Sin(yaw / 2), 0, MathF.Cos(yaw / 2))
                .Times(new Quaternion(MathF.Sin(pitch / 2), 0, 0, MathF.Cos(pitch / 2)));
        }

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(float x, float y, float z) => position = position.Plus(rotation.Rotate(new Vector3(x, y, z)));
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal float Length => MathF.Sqrt(x * x + y * y + z * z);
        internal Vector3 Plus(Vector3 v) => new Vector3(x + v.x, y + v.y, z + v.z);
        internal Vector3 Minus(Vector3 v) => new Vector3(x - v.x, y - v.y, z - v.z);
        internal Vector3 Times(float f) => new Vector3(x * f, y * f, z * f);

        public static float Distance(Vector3 a, Vector3 b) => a.Minus(b).Length;

        /// <summary>Moves at most maxDistanceDelta toward target, never past it.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current.Plus(target.Minus(current).Times(maxDistanceDelta / distance));
        }
    }

    /// <summary>An orientation; the default value is the identity.</summary>
    public struct Quaternion
    {
        readonly float x, y, z, w;

        internal Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>
        /// The all-zero default counts as the identity here; in Unity a default Quaternion is all
        /// zeros and is not the identity.
        /// </summary>
        bool Identity => x == 0 && y == 0 && z == 0 && (w == 0 || w == 1);

        internal Quaternion Inverse() => new Quaternion(-x, -y, -z, Identity ? 1 : w);

        internal Quaternion Times(Quaternion q)
        {
            if (Identity) return q;
            if (q.Identity) return this;
            return new Quaternion(w * q.x + x * q.w + y * q.z - z * q.y, w * q.y - x * q.z + y * q.w + z * q.x,
                w * q.z + x * q.y - y * q.x + z * q.w, w * q.w - x * q.x - y * q.y - z * q.z);
        }

        internal Vector3 Rotate(Vector3 v)
        {
            if (Identity) return v;
            var u = new Vector3(x, y, z);
            Vector3 t = Cross(u, v).Times(2);
            return v.Plus(t.Times(w)).Plus(Cross(u, t));
        }

        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public static class Mathf
    {
        public static float Ceil(float f) => MathF.Ceiling(f);
    }

    public static class Random
    {
        /// <summary>
        /// Unity's Random.value can return 0; this one never does.
        /// </summary>
        static readonly System.Random source = new System.Random();

        /// <summary>A float in (0, 1].</summary>
        public static float value => (float)(1 - source.NextDouble());
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }
}
