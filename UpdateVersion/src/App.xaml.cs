/*
 * Sets up the WPF application: the constructor first hooks logging handlers for UI-thread and
 * app-domain unhandled exceptions, then applies the DevExpress theme and configures dependencies.
 * Any setup failure is logged rather than thrown.
 */
using System;
using System.Reflection;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Threading;
using log4net;
using ZENRIREN.Utility.Config;
using StructureMap;
namespace UpdateVersion
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public App()
        {
            Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            try
            {
                DevExpress.Xpf.Core.ThemeManager.ApplicationThemeName = "MetropolisDark";
                BootStrapper.ConfigureDependencies();
            }
            catch (Exception e)
            {
                // The failure is swallowed, so startup continues even if the theme or dependency
                // configuration did not complete.
                Logger.Error(e);
            }
        }
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.IsTerminating)
            {
                // ExceptionObject need not be an Exception; in that case the cast yields null and
                // null is logged.
                var exception = e.ExceptionObject as Exception;
                Logger.Error(exception);
            }
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Handled is never set, so after logging WPF still treats the exception as unhandled.
            var message = string.Format("DispatcherUnhandledException: {0} {1}", e.Dispatcher, e.Exception);
            Logger.Error(message);
        }
    }
}
