/*
 * Combines reporting of each module's life stages with shell-wide UI state: user name, login and
 * remote flags, visibility of the sign-out, busy and browser areas, the loaded view and screen
 * size.
 */
using System.Text;using System.Windows.Controls;
using System.Windows;

namespace JalnoFen.Common.ModuleTracking
{
    public interface IModuleTracker
    {
        /// <summary>
        /// Reports progress for the named module as bytes received so far against the expected
        /// total.
        /// </summary>
        void RecordModuleDownloading(string moduleName, long bytesReceived, long totalBytesToReceive);

        void RecordModuleLoaded(string moduleName);

        void RecordModuleConstructed(string moduleName);

        void RecordModuleInitialized(string moduleName);

        string UserName { get; set; }

        Visibility SignoutVisibility { get; set; }

        Visibility BussyindicatorVisibility { get; set; }

        bool IsLogin { get; set; }

        bool IsRemoteEnabled { get; set; }

        Visibility PayWithFacebookBrowserVisibility { get; set; }

        UserControl ViewLoad { get; set; }

        Visibility LoginBussyIndicatorVisibility { get; set; }

        string SignOutCaption { get; set; }

        double ScreenWidth { get; set; }

        double ScreenHeight { get; set; }
    }
}
