// Stand-in for Unity's 2D physics: box colliders as plain shapes, overlaps reported by the engine's
// frame as trigger and collision messages. Not Unity.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        [NonSerialized] static int nextId;
        [NonSerialized] internal readonly int id = ++nextId;
        internal bool isTrigger;

        internal virtual Vector2 Min { get { return transform.position; } }
        internal virtual Vector2 Max { get { return transform.position; } }

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a0 = Min, a1 = Max, b0 = other.Min, b1 = other.Max;
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y;
        }

        internal bool OverlapsCircle(Vector2 point, float radius)
        {
            Vector2 min = Min, max = Max;
            float dx = Math.Max(min.x - point.x, Math.Max(0, point.x - max.x));
            float dy = Math.Max(min.y - point.y, Math.Max(0, point.y - max.y));
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        internal Vector2 size = new Vector2(1, 1);
        internal Vector2 offset;

        Vector2 Half
        {
            // The half extents use scale only, so the box stays axis-aligned however the transform
            // turns; Unity's box collider rotates with its transform.
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }

        internal override Vector2 Min { get { return (Vector2)transform.position + offset - Half; } }
        internal override Vector2 Max { get { return (Vector2)transform.position + offset + Half; } }
    }

    public class Collision2D
    {
        readonly GameObject other;
        internal Collision2D(GameObject other) { this.other = other; }
        public GameObject gameObject { get { return other; } }
    }

    public static class Physics2D
    {
        public static void IgnoreLayerCollision(int layer1, int layer2) { Engine.IgnoreLayerCollision(layer1, layer2); }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) { return Engine.OverlapCircle(point, radius); }
    }
}
