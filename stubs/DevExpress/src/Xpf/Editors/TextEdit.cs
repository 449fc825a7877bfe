// Plain stand-in for the DevExpress suite (DevExpress.Xpf.Editors.TextEdit): an empty subclass of the WPF TextBox.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class TextEdit : TextBox
    {
    }
}
