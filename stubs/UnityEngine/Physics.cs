// Stand-in for the Unity engine: bodies that keep what is set on them, colliders, contacts and the
// one physics query the scripts in src/ make. Contacts come from the host through SendMessage.
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyType2D bodyType;
    }

    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1), offset;
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var gameObject in Engine.objects)
            {
                var box = gameObject.GetComponent<BoxCollider2D>();
                if (!gameObject.activeSelf || box == null || !box.enabled || (layerMask & 1 << gameObject.layer) == 0)
                {
                    continue;
                }
                Vector2 centre = (Vector2)gameObject.transform.position + box.offset;
                float dx = Math.Max(Math.Abs(point.x - centre.x) - box.size.x / 2, 0);
                float dy = Math.Max(Math.Abs(point.y - centre.y) - box.size.y / 2, 0);
                if (dx * dx + dy * dy <= radius * radius)
                {
                    return box;
                }
            }
            return null;
        }
    }
}
