/*
 * A plain record of a name, a string value and an integer index.
 */
namespace ZENRIREN.DoMain.Presentation.Model
{
    public class SceneModule
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public int Index { get; set; }
    }
}
