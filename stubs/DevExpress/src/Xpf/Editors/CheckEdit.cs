// Plain stand-in for the DevExpress suite (DevExpress.Xpf.Editors.CheckEdit): an empty subclass of the WPF CheckBox.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class CheckEdit : CheckBox
    {
    }
}
