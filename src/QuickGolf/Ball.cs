/*
 * Holds the ball's serialized collider and 2D rigidbody behind read-only properties, plus a
 * settable coins count.
 */
using UnityEngine;

namespace QuickGolf
{
    public class Ball : MonoBehaviour {
        [SerializeField]
        Collider2D colliderBall;
        [SerializeField]
        Rigidbody2D rigidBall;

        public Collider2D ColliderBall { get { return colliderBall; } }
        public Rigidbody2D RigidBall { get { return rigidBall; } }
        public int CoinsChipIn { get; set; }
    }
}
