using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Windows.Threading;
using System.Windows.Browser;
using Telerik.Windows;

namespace TabControlToTileView
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            //If the app is running outside of the debugger then report the exception using
            //the browser's exception mechanism. On IE this will display it a yellow alert 
            //icon in the status bar and Firefox will display a script error.
            if (!Debugger.IsAttached)
            {

                //NOTE: This will allow the application to continue running after an exception has been thrown
                //but not handled. 
                e.Handled = true;
                // Reporting is queued on the dispatcher so it runs after the exception handler has
                // returned.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while reporting is ignored, so reporting an error can never raise
            // another one.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled before quotes are replaced, so the later steps cannot
                // break the JavaScript string literal; CRLF is replaced first so a Windows line
                // break becomes a single \n.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n");

                // Throwing inside the browser's script engine makes the browser show the error.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
