// Stands in for Noah's client API (Privevex.Noah.ClientIF), which can't be had: the plug-in's connection to Noah.
using System;
using System.ComponentModel;
using System.Windows;

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// The handler that Noah calls when its collection changes
    /// </summary>
    public delegate void NoahClientCollectionEventHandler(object sender, EventArgs e);

    /// <summary>
    /// The type by which a plug-in names itself to Noah
    /// </summary>
    public class NoahExternalControlLib
    {
    }

    public interface INoahClient
    {
        BusinessAPI.BusinessAPI BusinessInterface { get; }
        bool IsRunningInDesigner { get; }
        void ConnectDesktopV2(FrameworkElement control, NoahClientCollectionEventHandler handler, Type libraryType, string logName, string version);
        void ShowErrorMessage(string message);
    }

    public class NoahClient : INoahClient
    {
        private FrameworkElement _control;
        private NoahClientCollectionEventHandler _handler;
        private string _logName = "";

        public static INoahClient GetNoahClient()
        {
            return new NoahClient();
        }

        // This client's Noah Business API
        public BusinessAPI.BusinessAPI BusinessInterface { get; } = new BusinessAPI.BusinessAPI();

        public bool IsRunningInDesigner => _control != null && DesignerProperties.GetIsInDesignMode(_control);

        public void ConnectDesktopV2(FrameworkElement control, NoahClientCollectionEventHandler handler, Type libraryType, string logName, string version)
        {
            // Noah calls the handler when another client changes its collection; this stand-in has no other client
            _control = control;
            _handler = handler;
            _logName = logName;
        }

        public void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, _logName, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
