using Microsoft.Practices.Prism.Regions;

namespace JalnoFen.Common.BaseClasses
{
    public class CommonMethodBase
    {
        /// <summary>
        /// Puts the view into the named region under viewName and makes it the region's active view.
        /// </summary>
        public static void LoadModule(IRegionManager regionManager, string regionName, object view, string viewName)
        {
            IRegion region = regionManager.Regions[regionName];
            region.Add(view, viewName);
            region.Activate(view);
        }
    }
}
