// Plain stand-in for the DevExpress suite (DevExpress.Xpf.Docking.DockLayoutManager): an empty subclass of the WPF Control.
using System.Windows.Controls;

namespace DevExpress.Xpf.Docking
{
    public class DockLayoutManager : Control
    {
    }
}
