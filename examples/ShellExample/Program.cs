// Example: does the shell's part for the PC-optimizer module and no more. It composes the
// module's assembly with MEF, hands it a module tracker, a view registry and a region manager
// with "MainRegion", initializes it, and shows the region's active view in a window.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using JalnoFen.Common.BaseClasses;
using JalnoFen.Common.ModuleTracking;
using JalnoFen.Tuneup;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace ShellExample
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // Created before any module runs, so Application.Current is set while the views are
            // constructed.
            Application application = new Application();
            // The globals are filled before the modules initialize. RegistryScanDetailsDialogView
            // sizes itself from ScreenHeight, and PostUserActionResult does nothing while
            // FacebookSharePopup is null.
            GlobalVariables.UserName = Environment.UserName;
            GlobalVariables.ScreenHeight = SystemParameters.PrimaryScreenHeight;
            GlobalVariables.FacebookSharePopup = new SharePopup.FacebookSharePopup();

            // Regions are looked up by name, as CommonMethodBase.LoadModule does through
            // regionManager.Regions.
            Region mainRegion = new Region("MainRegion");
            RegionManager regionManager = new RegionManager();
            regionManager.Add(mainRegion);
            ContentControl shown = new ContentControl();
            // Nothing renders the region by itself here. This handler copies each new active view
            // into the window, so activating a view, as LoadModule does, is what makes it appear.
            mainRegion.ActiveViewChanged += (sender, e) => shown.Content = mainRegion.ActiveView;

            // The catalog holds only the module's assembly, so every IModule export found comes
            // from it.
            CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(ModulePCOptimizer).Assembly));
            // These values are added before the modules are requested, so the modules' imports of
            // these contracts can be met when GetExportedValues creates them.
            container.ComposeExportedValue<IModuleTracker>(new ModuleTracker());
            container.ComposeExportedValue<IRegionViewRegistry>(new ViewRegistry());
            container.ComposeExportedValue<IRegionManager>(regionManager);
            // Each module is constructed and initialized on the UI thread, before the message loop
            // starts.
            foreach (IModule module in container.GetExportedValues<IModule>())
                module.Initialize();

            // Run blocks until the window closes.
            application.Run(new Window { Title = "PC Optimizer", Content = shown, Width = 1000, Height = 700 });
        }
    }

    /// <summary>
    /// The shell's record of module progress: written to the console.
    /// </summary>
    public class ModuleTracker : IModuleTracker
    {
        public void RecordModuleDownloading(string moduleName, long bytesReceived, long totalBytesToReceive) { }
        public void RecordModuleLoaded(string moduleName) { Console.WriteLine(moduleName + " loaded"); }
        public void RecordModuleConstructed(string moduleName) { Console.WriteLine(moduleName + " constructed"); }
        public void RecordModuleInitialized(string moduleName) { Console.WriteLine(moduleName + " initialized"); }
        public string UserName { get; set; }
        public Visibility SignoutVisibility { get; set; }
        public Visibility BussyindicatorVisibility { get; set; }
        public bool IsLogin { get; set; }
        public bool IsRemoteEnabled { get; set; }
        public Visibility PayWithFacebookBrowserVisibility { get; set; }
        public UserControl ViewLoad { get; set; }
        public Visibility LoginBussyIndicatorVisibility { get; set; }
        public string SignOutCaption { get; set; }
        public double ScreenWidth { get; set; }
        public double ScreenHeight { get; set; }
    }

    public class ViewRegistry : IRegionViewRegistry
    {
    }
}
