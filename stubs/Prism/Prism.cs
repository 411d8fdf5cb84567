// Stand-in for Prism 4 (not served by NuGet here): the members this program calls, and a plain
// RegionManager that keeps each region's views and its active one. ModuleExport is a MEF export,
// so a shell's composition finds the module.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }
}

namespace Microsoft.Practices.Prism.MefExtensions.Modularity
{
    using Microsoft.Practices.Prism.Modularity;

    /// <summary>
    /// Exports the module as an IModule.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleExportAttribute : ExportAttribute
    {
        /// <summary>
        /// moduleType is ignored, unlike Prism, which keeps it as ModuleType and takes ModuleName
        /// from it.
        /// </summary>
        public ModuleExportAttribute(Type moduleType)
            : base(typeof(IModule))
        {
        }

        public InitializationMode InitializationMode { get; set; }
    }
}

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegion
    {
        string Name { get; }
        object ActiveView { get; }
        object Add(object view, string viewName);
        void Activate(object view);
    }

    public interface IRegionViewRegistry
    {
    }

    public class Region : IRegion
    {
        private readonly Dictionary<string, object> views = new Dictionary<string, object>();

        public Region(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public object ActiveView { get; private set; }
        public event EventHandler ActiveViewChanged;

        public object Add(object view, string viewName)
        {
            views.Add(viewName, view);
            // Returns the region itself, where Prism's Add returns a region manager.
            return this;
        }

        public void Activate(object view)
        {
            if (!views.ContainsValue(view))
                throw new ArgumentException("The view is not in region " + Name);
            ActiveView = view;
            if (ActiveViewChanged != null)
                ActiveViewChanged(this, EventArgs.Empty);
        }
    }

    public class RegionManager : IRegionManager, IRegionCollection
    {
        private readonly Dictionary<string, IRegion> regions = new Dictionary<string, IRegion>();

        public IRegionCollection Regions { get { return this; } }

        public IRegion this[string regionName]
        {
            get { return regions[regionName]; }
        }

        public void Add(IRegion region)
        {
            regions.Add(region.Name, region);
        }
    }
}
