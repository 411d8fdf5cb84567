using System;
using JalnoFen.Common.ModuleTracking;
using Microsoft.Practices.Prism.Regions;

namespace JalnoFen.Common.BaseClasses
{
    /// <summary>
    /// Values the shell and the modules share while the program runs.
    /// </summary>
    public static class GlobalVariables
    {
        public static Guid SubToolID { get; set; }
        public static string UserName { get; set; }
        public static string CurrentActionMsg { get; set; }
        public static string CurrentActionModule { get; set; }
        public static double ScreenHeight { get; set; }
        public static IFacebookShareInterface FacebookSharePopup { get; set; }
        public static IRegionManager AppRegionManager { get; set; }
        public static bool ModulePCOptimizerLoaded { get; set; }
        public static object ModulePCOptimizerView { get; set; }

        /// <summary>
        /// Hands a finished action to the share popup, when the shell has set one: the module is
        /// its heading, the message and the slogan its text.
        /// </summary>
        public static void PostUserActionResult(int toolID, string message, string slogan, string module)
        {
            if (FacebookSharePopup == null)
                return;
            FacebookSharePopup.CommonShareHeading = module;
            FacebookSharePopup.Messagedata = message + Environment.NewLine + slogan;
        }
    }
}
