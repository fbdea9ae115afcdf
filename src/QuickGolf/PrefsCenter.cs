/*
 * Keeps the current theme name in PlayerPrefs; unsaved, it reads as an empty string.
 */
using UnityEngine;

namespace QuickGolf
{
    public static class PrefsCenter {
        public static string CurrentTheme {
            get { return PlayerPrefs.GetString("CurrentTheme"); }
            set { PlayerPrefs.SetString("CurrentTheme", value); }
        }
    }
}
