/*
 * A plain record of a theme's display name, theme name, background and foreground.
 */
namespace ZENRIREN.DoMain.Presentation.Model
{
    public class ThemeModel
    {
        public string Name { get; set; }

        public string ThemeName { get; set; }

        public string Background { get; set; }

        public string Foreground { get; set; }
    }
}
