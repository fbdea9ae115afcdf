/*
 * Loads resources by path and gives Material and SpriteRenderer an extension that replaces the
 * colour while keeping the current alpha.
 */
using UnityEngine;

namespace QuickGolf
{
    public static class Tools {
        public static T LoadFromRes<T>(string path) where T : Object {
            return Resources.Load<T>(path);
        }

        public static void SetColorWithoutAlpha(this Material material, Color color) {
            // For example, current alpha 0.5 and a new colour (1, 0, 0, 1) give (1, 0, 0, 0.5).
            material.color = new Color(color.r, color.g, color.b, material.color.a);
        }

        public static void SetColorWithoutAlpha(this SpriteRenderer sprite, Color color) {
            sprite.color = new Color(color.r, color.g, color.b, sprite.color.a);
        }
    }
}
