// A plain stand-in for Unity's bodies, colliders, cameras, renderers and sound, not Unity.
namespace UnityEngine
{
    /// <summary>
    /// No gravity acts here, unlike Unity's Rigidbody2D, which falls by default.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        public void AddForce(Vector2 force)
        {
            velocity = (Vector3)velocity + (Vector3)force * (Time.fixedDeltaTime / mass);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class Collision
    {
    }

    public class Camera : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class MeshRenderer : Renderer
    {
    }
}
