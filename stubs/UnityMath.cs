// Stand-in for the Unity engine: vectors, rotations, colours, rays and the sphere raycast.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
        /// <summary>
        /// Only an exact zero length gives zero here; Unity already returns zero below a tiny
        /// length (1e-5).
        /// </summary>
        public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1f / m) : zero; } }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        /// <summary> A rotation whose forward is the given direction, with no roll. </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            double yaw = Math.Atan2(f.x, f.z), pitch = -Math.Asin(Math.Max(-1, Math.Min(1, f.y)));
            var qy = new Quaternion(0, (float)Math.Sin(yaw / 2), 0, (float)Math.Cos(yaw / 2));
            var qx = new Quaternion((float)Math.Sin(pitch / 2), 0, 0, (float)Math.Cos(pitch / 2));
            return qy * qx;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Max(0, Mathf.Min(1, t));
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float PingPong(float t, float length)
        {
            // For a negative t the remainder is negative, so the result drops below zero; Unity's
            // PingPong wraps a negative t back into 0..length.
            float r = t % (2 * length);
            return r <= length ? r : 2 * length - r;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    /// <summary> A sphere of radius around its object's position. </summary>
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        /// <summary> The nearest active collider on the ray within maxDistance on the mask's layers. </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            foreach (var c in Engine.objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).Select(g => g.GetComponent<Collider>()))
            {
                if (c == null || !c.enabled) continue;
                Vector3 toCenter = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCenter, ray.direction);
                float d2 = Vector3.Dot(toCenter, toCenter) - along * along;
                if (d2 > c.radius * c.radius) continue;
                float t = along - (float)Math.Sqrt(c.radius * c.radius - d2);
                // When the origin is inside the sphere, the far side counts as the hit at along +
                // sqrt(r² − d2); Unity's Raycast does not detect a collider the ray starts in.
                // Example: origin at the centre with radius 0.5 gives along 0 and d2 0, so the hit
                // is at 0.5.
                if (t < 0) t = along + (float)Math.Sqrt(c.radius * c.radius - d2);
                if (t >= 0 && t <= maxDistance && (hit.collider == null || t < hit.distance))
                    hit = new RaycastHit { collider = c, distance = t };
            }
            return hit.collider != null;
        }
    }
}
