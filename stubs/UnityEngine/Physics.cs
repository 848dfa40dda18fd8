// A stand-in for the Unity engine, written from what the game's scripts call: bodies that move by
// their velocity (no gravity, no bounce), sphere colliders and a character controller.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Mass 1: the force acts for one frame.
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        // A sphere about the object's position.
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class CharacterController : Component
    {
        public bool isGrounded { get; private set; }

        // With nothing to stand on, y = 0 is the ground.
        public void Move(Vector3 motion)
        {
            var p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }
}
