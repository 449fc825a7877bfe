/*
 * TabControl subclass whose only change is that its default style is looked up by the PPTabControl
 * type.
 */
using System.Windows.Controls;
using System.Windows;

namespace ZENRIREN.DoMain.Controls
{
    public class PPTabControl:TabControl
    {
        static PPTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPTabControl), new FrameworkPropertyMetadata(typeof(PPTabControl)));
        }
    }
}
