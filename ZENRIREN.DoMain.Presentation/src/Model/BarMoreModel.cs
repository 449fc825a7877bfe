/*
 * A plain settable record for a bar item: its visibility, enabled state, control and display
 * names, picture and title. It raises no change notifications.
 */
namespace ZENRIREN.DoMain.Presentation.Model
{
    public class BarMoreModel
    {
        public bool IsVisibility { get; set; }

        public string ControlName { get; set; }

        public string DisplayName { get; set; }

        public string Picture { get; set; }

        public bool IsEnable { get; set; }

        public string Title { get; set; }
    }
}
