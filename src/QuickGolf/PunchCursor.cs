/*
 * Exposes the cursor's serialized dot sprites as an array property.
 */
using UnityEngine;

namespace QuickGolf
{
    public class PunchCursor : MonoBehaviour {
        [SerializeField]
        SpriteRenderer[] cursorDots;

        public SpriteRenderer[] CursorDots { get { return cursorDots; } }
    }
}
