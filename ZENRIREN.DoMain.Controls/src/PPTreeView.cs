/*
 * TreeView subclass that only switches its default style lookup to the PPTreeView type.
 */
using System.Windows.Controls;
using System.Windows;

namespace ZENRIREN.DoMain.Controls
{
    public class PPTreeView:TreeView
    {
        static PPTreeView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPTreeView), new FrameworkPropertyMetadata(typeof(PPTreeView)));
        }
    }
}
