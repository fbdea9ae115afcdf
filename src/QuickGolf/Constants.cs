/*
 * Holds a single string constant, ThemesSettings.
 */
namespace QuickGolf
{
    public static class Constants {
        public const string _themesSettings = "ThemesSettings";
    }
}
