using System;
using System.Windows;
using Privevex.Noah.HIPAALog;

namespace HostWindow
{
    /// <summary>
    /// Does Noah's part: starts the Business API and opens the activity-log view in a window
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            ActivityLogViewControl.InitializeBusinessApi();

            Application application = new Application();
            Window window = new Window();
            ActivityLogViewControl control = new ActivityLogViewControl();
            control.CallingWindow = window;
            window.Title = control.Title;
            window.Content = control;
            application.Run(window);
        }
    }
}
