/*
 * On-demand Prism module found through MEF. Its importing constructor rejects a null tracker,
 * records the module as constructed and keeps the view registry. Initialize then publishes the
 * region manager and a loaded flag in GlobalVariables, creates the main view, stores it there too,
 * and passes it to CommonMethodBase.LoadModule for the region named MainRegion.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using JalnoFen.Common;
using JalnoFen.Common.BaseClasses;
using JalnoFen.Common.ModuleTracking;
using JalnoFen.Tuneup.Views;
using Microsoft.Practices.Prism.MefExtensions.Modularity;

namespace JalnoFen.Tuneup
{
    [ModuleExport(typeof(ModulePCOptimizer), InitializationMode = InitializationMode.OnDemand)]
    public class ModulePCOptimizer : IModule
    {
        /// <summary>
        /// MEF sets this field import after the constructor returns, so it can be used from
        /// Initialize onward but not in the constructor.
        /// </summary>
        [Import(AllowRecomposition = false)]
        private IRegionManager _regionManager;
        private readonly IRegionViewRegistry regionViewRegistry;
        private readonly IModuleTracker moduleTracker;      

        #region "Constructor"
        [ImportingConstructor]
        public ModulePCOptimizer(IModuleTracker moduleTracker, IRegionViewRegistry registry)
        {
            if (moduleTracker == null)
            {
                throw new ArgumentNullException("moduleTracker");
            }

            this.moduleTracker = moduleTracker;
            this.moduleTracker.RecordModuleConstructed(WellKnownModuleNames.PCOptimizerView);
            regionViewRegistry = registry;
        }
        #endregion

        #region IModule Members
        public void Initialize()
        {
            GlobalVariables.AppRegionManager = _regionManager;
            GlobalVariables.ModulePCOptimizerLoaded = true;
            var view = new PCOptimizerMainView();
            GlobalVariables.ModulePCOptimizerView = view;
            CommonMethodBase.LoadModule(_regionManager, "MainRegion", view,
           "JalnoFen.Tuneup.Views.PCOptimizerMainView");

        }
        #endregion

    }
}
