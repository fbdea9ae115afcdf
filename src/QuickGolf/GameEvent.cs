/*
 * Static delegate fields act as global events; invoking one that has no handler throws.
 */
using System;

namespace QuickGolf
{
    public static class GameEvent {
        public static Action OnRestartGame;
        public static Action<bool> OnRestartLevel;
        public static Action OnNewSpot;
    }

    public static class MenuEvent {
        public static Action<string> OnThemeChange;
    }
}
