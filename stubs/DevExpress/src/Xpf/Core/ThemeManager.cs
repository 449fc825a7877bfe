// Plain stand-in for the DevExpress suite (DevExpress.Xpf.Core.ThemeManager): only what the project calls.
namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// Holds the name of the theme the application asked for; no theme is applied.
    /// </summary>
    public static class ThemeManager
    {
        public static string ApplicationThemeName { get; set; }
    }
}
