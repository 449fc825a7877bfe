/*
 * Generic RoutedCommand subclass whose constructor accepts an Action of T.
 */
using System;
using System.Windows.Input;

namespace ZENRIREN.DoMain.Presentation
{
    public class DelegateCommand<T> : RoutedCommand
    {
        public DelegateCommand(Action<T> action) { }
    }
}
