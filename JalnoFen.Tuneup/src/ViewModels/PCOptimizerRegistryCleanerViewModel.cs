/*
 * Runs a registry scan by category and lets the user review and delete what it reports.
 * AllScanFunction starts a BackgroundWorker whose DoWork builds a cRegScan through SetupScan, and
 * the scanner reports back through callbacks. RegScan_StatusChange stores the current label in the
 * static _sSegment and sets that category's spinner, result text and detail button,
 * RegScan_MatchItem files each problem into the list that label names, and RegScan_SubScanComplete
 * writes the final count. Detail dialogs bind to this same view model, reading ModelPopScanList
 * and dispatching on ScanFor, and RemoveModelItems deletes the ticked rows from the registry and
 * keeps the rest. Fix All instead ticks the scanner's whole result set and deletes it through
 * RemoveItems while FakeFixRegistry runs on a second worker, and several counters, labels and the
 * share text are static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using JalnoFen.Common.BaseClasses;
using JalnoFen.Common.Command;
using JalnoFen.Common.Utility;
using JalnoFen.Tuneup.Models.RegistryCleaner;
using JalnoFen.Tuneup.Views.RegistryCleaner;
using JalnoFen.Metro.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using JalnoFen.Tuneup.Common.RegistryCleaner;
using System.Windows.Media.Animation;
using JalnoFen.Logging;
using System.Windows.Forms;
using JalnoFen.Tuneup.Command;
using System.Windows.Controls;


namespace JalnoFen.Tuneup.ViewModels
{
    /// <summary>
    /// View model for the registry cleaner screen. It drives category selection, a scan running on
    /// a BackgroundWorker, per-category result counts and detail dialogs, selective deletion,
    /// fix-all, stop and share.
    /// </summary>
    public class PCOptimizerRegistryCleanerViewModel : ViewModelBase
    {
        /// <summary>
        /// Text for an empty category or dialog list. RegScan_MatchItem, RegScan_SubScanComplete
        /// and RemoveModelItems all fall back to it when a list count is zero, so an empty category
        /// reads the same in the panel and in the dialog.
        /// </summary>
        private const string NoProblemsFound = "No Problem(s) found";
        public DelegateCommand clickRegistryCleaner;
        /// <summary>
        /// Static, so the share text from the last scan or fix is visible to every instance and to
        /// OpenSharePopup, whichever instance produced it.
        /// </summary>
        public static string RegisteryCleanerResultShare;

        private bool _backVisibility;
        private bool _isExtended;
        private bool _scanStopped;
        private bool _ShareVisibility;
        private string _currentlyScanning;
        private System.Windows.Controls.UserControl _CurrentView;
        private bool _scanStopEnable;
        private bool _scanStopVisibility;
        /// <summary>
        /// The progress bar's range runs from MinimumProgress to MaximumProgress, with
        /// CurrentProgress inside it. SetupScan zeroes all three, RegScan_ScanCount then sets the
        /// maximum to the scanner's segment count, and RegScan_ProcessChange moves the current
        /// value one step per finished segment.
        /// </summary>
        private int _minimumProgress;
        private int _maximumProgress;
        private int _currentProgress;
        /// <summary>
        /// Worker for Fix All. btnFixAll_Click creates a new one on each click and attaches the
        /// FixFake handlers to it; unlike the scan worker, nothing in this class waits on it or
        /// checks IsBusy.
        /// </summary>
        private BackgroundWorker _oFixAsyncBackgroundWorker;
        /// <summary>
        /// The current scanner. SetupScan replaces it before each scan, and
        /// RegScan_ProcessCompleted, RegScan_ScanComplete and the Fix All worker read whichever
        /// instance the field holds when they run. Until the first scan it is null, so the Fix All
        /// worker's call on it throws and ends in that worker's catch.
        /// </summary>
        private cRegScan _RegScan;
        private int _iProgressMax;
        /// <summary>
        /// Backing text for ISoftwareScanCounter and IUserScanCounter, starting empty. These are
        /// separate from ISoftWareCounter and IUserCounter, which carry the software and user
        /// category result text written by the scan callbacks.
        /// </summary>
        private string _iSoftwareScanCounter = string.Empty;
        private string _iUserScanCounter = string.Empty;
        /// <summary>
        /// Stores the full path as it was given. The SPath getter shortens it on each read, so the
        /// stored value keeps every character.
        /// </summary>
        private string _sPath = string.Empty;
        /// <summary>
        /// Entries that Fix All acts on. It starts empty, so Fix All before any scan finds nothing
        /// checked and deletes nothing. RegScan_ProcessCompleted and RegScan_ScanComplete replace
        /// it with a fresh copy of the scanner's data when that data is not empty; otherwise the
        /// previous contents stay.
        /// </summary>
        private ObservableCollection<ScanData> _Results = new ObservableCollection<ScanData>();

        #region Constructor
        
        /// <summary>
        /// Both panels start hidden. The fixed Guid is written to GlobalVariables.SubToolID
        /// whenever this view model is created.
        /// </summary>
        public PCOptimizerRegistryCleanerViewModel()
        {
            // The screen starts in its main view, with no back button and the panel not extended.
            // The twelve checkbox rows are hidden as well because their backing fields default to
            // false, and CustScanFunction is what reveals them.
            BackVisibility = IsExtended = false;            
            // Any module that reads GlobalVariables.SubToolID sees this Guid from the moment the
            // view model is built.
            GlobalVariables.SubToolID = new Guid("3435a933-5a96-404e-8f79-0fb5476672d0");
        }
        #endregion

        #region PUBLIC Propeties
        /// <summary>
        /// Every bindable setter in this class stores the value and raises PropertyChanged with a
        /// literal name, which must match the property name exactly or bindings on it stop
        /// updating. No setter compares the old and new values, so writing the same value still
        /// notifies. BackVisibility is shown by CustScanFunction and at scan completion, and hidden
        /// by PerformBack and SetupScan.
        /// </summary>
        public bool BackVisibility
        {
            get { return _backVisibility; }
            set
            {
                _backVisibility = value;
                RaisePropertyChangedEvent("BackVisibility");
            }
        }

        /// <summary>
        /// Cleared by the constructor, PerformBack, SetupScan and the Fix All worker, so the
        /// extended area is closed whenever a scan or Fix All starts.
        /// </summary>
        public bool IsExtended
        {
            get { return _isExtended; }
            set
            {
                _isExtended = value;
                RaisePropertyChangedEvent("IsExtended");
            }
        }

        /// <summary>
        /// Each read builds a new DelegateCommand around PerformBack, so the binding gets a fresh
        /// command object whenever it re-reads the property. The other ICommand properties below
        /// are built the same way, each around its own handler.
        /// </summary>
        public ICommand BackCommand
        {
            get { return new DelegateCommand(new Action(PerformBack), null); }
        }
        /// <summary>
        /// Returns to the main view. It hides every category checkbox, re-selects all twelve
        /// categories and clears per-category progress and detail state.
        /// </summary>
        protected
 void PerformBack()
        {
            // All twelve ChkVisivility flags are cleared, across this line and the next, so the
            // custom-scan panel shows no category rows after going back.
            ChkVisivilityMRU =  ChkVisivilitydeep = ChkVisivilityhistory = ChkVisivilityvirtualdevice = ChkVisivilityinstall = ChkVisivilitystartup = IsExtended = false;

            ChkVisivilityLibrary  = ChkVisivilityHelp =  ChkVisivilityFonts = ChkVisivilitySystem = ChkVisivilityUser= ChkVisivilityControl = false;
            // All categories are re-selected, so the next plain "scan now" covers everything, just
            // as when the object is created.
            PControl = true; PUser = true; PSystem = true; PFonts = true; Pstartup = true; Pinstall = true; Pvirtualdevice = true; Pdeep = true; Phistory = true; PHelp = true; PLibrary = true; PMRU = true;
            // This also clears FixAllVisibility and ShareVisibility and empties SPath and
            // ScanStatusPath.
            ResetAllVisibility();
            // Back and Share are cleared after ResetAllVisibility so the main view returns without
            // either button. ShareVisibility was already false from ResetAllVisibility, so this
            // second write only raises one more change event.
            BackVisibility = ShareVisibility = false;           
         
        }
        #endregion
      
        #region Fakefix 

        public string ScanFixMessage
        {
            get { return _scanFixMessage; }

            set 
            { 
               _scanFixMessage = value;
                RaisePropertyChangedEvent("ScanFixMessage");
            }

        }


        /// <summary>
        /// Initial text only. SetupScan and ResetAllVisibility replace it with "Analyzing..." and
        /// btnFixAll_Click with "Optimizing...".
        /// </summary>
        private string _scanFixMessage = "Scanning..";
       
        /// <summary>
        /// Set by StopScanFunction while cancellation is pending. The scanner callbacks check it so
        /// they stop updating the path and category panels after Stop is pressed.
        /// </summary>
        public bool ScanStopped
        {

            get { return _scanStopped; }
            set
            {
                _scanStopped = value;
                RaisePropertyChangedEvent("ScanStopped");
            }
        }

        /// <summary>
        /// Enables the Fix button of the detail dialog. Each View_* method sets it from whether the
        /// category list has entries, and FixModuleScanFunction turns it off while deleting. It
        /// comes back on only while rows remain in ModelPopScanList or when nothing was ticked.
        /// </summary>
        public bool FixEnable
        {
            get { return _fixEnable; }
            set
            {
                _fixEnable = value;
                RaisePropertyChangedEvent("FixEnable");
            }
        }


        /// <summary>
        /// Enables the select/deselect toggle of the detail dialog. It moves in step with FixEnable
        /// in the View_* methods and in FixModuleScanFunction, so once every row is deleted both
        /// stay off until another dialog opens.
        /// </summary>
        public bool SelectDeselectEnable
        {
            get { return _selectDeselectEnable; }
            set
            {
                _selectDeselectEnable = value;
                RaisePropertyChangedEvent("SelectDeselectEnable");
            }
        }
        /// <summary>
        /// Enables the dialog's Close button. FixModuleScanFunction switches it off before deleting
        /// and RemoveModelItems switches it back on at its end. Each branch of
        /// FixModuleScanFunction that matches a ScanFor key leaves it on.
        /// </summary>
        public bool CloseEnable
        {
            get { return _closeEnable; }
            set
            {
                _closeEnable = value;
                RaisePropertyChangedEvent("CloseEnable");
            }
        }

        /// <summary>
        /// Enables the Fix All button. FixFakeBackgroundWorker_DoWork turns it off when the work
        /// starts, and FixFakeBackgroundWorker_RunWorkerCompleted turns it on again while also
        /// hiding Fix All, so the button is usable once the next scan shows it.
        /// </summary>
        public bool FixAllEnable
        {
            get { return _fixAllEnable; }
            set
            {
                _fixAllEnable = value;
                RaisePropertyChangedEvent("FixAllEnable");
            }
        }




        /// <summary>
        /// All four start enabled, so the dialog's Fix, toggle and Close buttons and Fix All are
        /// usable before any method has set them.
        /// </summary>
        private bool _fixEnable = true;
        private bool _selectDeselectEnable = true;
        private bool _closeEnable = true;
        private bool _fixAllEnable = true;
        /// <summary>
        /// Enables the category panel. AllScanFunction, StopScanFunction and the Fix All worker
        /// switch it off while their work runs. RegScan_ScanComplete, the end of StopScanFunction
        /// and the Fix All completion switch it back on.
        /// </summary>
        public bool EnableDisableCust
        {
            get { return _enableDisableCust; }
            set
            {
                _enableDisableCust = value;
                RaisePropertyChangedEvent("EnableDisableCust");
            }
        }


        private bool _enableDisableCust = true;
        /// <summary>
        /// One list per category. RegScan_MatchItem fills them, the detail dialogs read them, and
        /// RemoveModelItems replaces them with the entries that were left unselected.
        /// </summary>
        private List<ControlScanDetail> controlScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> UserScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> SoftwareScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> SystemFontScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> HelpFileScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> LibrariesScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> StartUpScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> InstallationScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> DeviciesScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> HistoryScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> DeepSystemScanScanList = new List<ControlScanDetail>();
        private List<ControlScanDetail> MRUScanList = new List<ControlScanDetail>();
        #endregion




        /// <summary>
        /// Caption of the select/deselect toggle in the detail dialog. ModuleScanFunction and
        /// CheckState compare it case-insensitively with "DESELECT", so the text decides which way
        /// the toggle goes.
        /// </summary>
        private string _capTionModelWindow = "Deselect";

      
       
        /// <summary>
        /// Starts true so Scan Now works on first load. AllScanFunction and the Fix All worker
        /// disable it, and RegScan_ScanComplete, the end of StopScanFunction and the Fix All
        /// completion enable it again.
        /// </summary>
        private bool _scanNowEnable = true;



       
        /// <summary>
        /// Scan Now and Stop trade places. AllScanFunction hides Scan Now and shows Stop, while
        /// RegScan_ScanComplete and the end of StopScanFunction bring Scan Now back and hide Stop.
        /// </summary>
        private bool _scanNowVisibility = true;
        
        private string _caption = "Scan Now";
       
        /// <summary>
        /// Title of the detail dialog. Each View_* method writes it before opening the dialog, for
        /// example "Control Scan" or "MRU List".
        /// </summary>
        private string _modelName = string.Empty;

        /// <summary>
        /// Rows bound to the detail dialog. It starts as an empty list so the binding has something
        /// to read before the first dialog opens.
        /// </summary>
        private List<ControlScanDetail> _ModelPopScanList = new List<ControlScanDetail>();


        #region Propertes
        /// <summary>
        /// Share is shown only at the end of a scan that was not cancelled. ResetAllVisibility,
        /// PerformBack, SetupScan and StopScanFunction hide it, so it disappears as soon as the
        /// next scan or a stop begins.
        /// </summary>
        public bool ShareVisibility
        {
            get { return _ShareVisibility; }
            set
            {
                _ShareVisibility = value;
                RaisePropertyChangedEvent("ShareVisibility");
            }
        }
        public string CurrentlyScanning
        {
            get { return _currentlyScanning; }
            set
            {
                _currentlyScanning = value;
                RaisePropertyChangedEvent("CurrentlyScanning");
            }
        }

        /// <summary>
        /// Written only through the ChangeView command, so it stays null until that command first
        /// runs.
        /// </summary>
        public System.Windows.Controls.UserControl CurrentView
        {
            get { return _CurrentView; }
            set
            {
                _CurrentView = value;
                RaisePropertyChangedEvent("CurrentView");
            }
        }

        /// <summary>
        /// A new command is built on each read. It puts whatever control the binding passes into
        /// CurrentView and can always execute.
        /// </summary>
        public PCOptimizerCommand<System.Windows.Controls.UserControl> ChangeView
        {
            get
            {
                return new PCOptimizerCommand<System.Windows.Controls.UserControl>((e) => { CurrentView = e; },

                  (e) => { return true; });
            }
        }



        /// <summary>
        /// Every category branch in the scanner callbacks skips its work while this is true. The
        /// scan worker sets it back to false before a new scan starts.
        /// </summary>
        private bool IsResetPending
        {
            get;
            set;
        }

      

        /// <summary>
        /// The caption doubles as the toggle's state. Starting from "Deselect", one toggle unticks
        /// every row and changes the caption to "Select All"; the next toggle ticks every row and
        /// changes it back. The View_* methods reset it to "Deselect" because the dialog opens with
        /// every row ticked.
        /// </summary>
        public string CapTionModelWindow
        {
            get { return _capTionModelWindow; }

            set
            {
                _capTionModelWindow = value;
                RaisePropertyChangedEvent("CapTionModelWindow");
            }
        }

        public bool ScanNowEnable
        {
            get { return _scanNowEnable; }
            set
            {
                _scanNowEnable = value;
                RaisePropertyChangedEvent("ScanNowEnable");
            }
        }


        /// <summary>
        /// Enabled only while a scan is running. AllScanFunction sets it, and StopScanFunction
        /// clears it at its start, before the wait, so the Stop button is disabled while the worker
        /// winds down. RegScan_ScanComplete also clears it when a scan ends normally.
        /// </summary>
        public bool ScanStopEnable
        {
            get { return _scanStopEnable; }
            set
            {
                _scanStopEnable = value;
                RaisePropertyChangedEvent("ScanStopEnable");
            }
        }
        public bool ScanNowVisibility
        {
            get { return _scanNowVisibility; }
            set
            {
                _scanNowVisibility = value;
                RaisePropertyChangedEvent("ScanNowVisibility");
            }
        }

        /// <summary>
        /// Stop stays visible during the wait in StopScanFunction and is hidden only once the
        /// worker is no longer busy, or by RegScan_ScanComplete.
        /// </summary>
        public bool ScanStopVisibility
        {

            get { return _scanStopVisibility; }
            set
            {
                _scanStopVisibility = value;
                RaisePropertyChangedEvent("ScanStopVisibility");
            }

        }

        /// <summary>
        /// SetupScan writes 0 here before each scan, and no other method in this class changes it.
        /// </summary>
        public int MinimumProgress
        {
            get { return _minimumProgress; }
            set
            {
                _minimumProgress = value;
                RaisePropertyChangedEvent("MinimumProgress");
            }
        }

        /// <summary>
        /// Zero after SetupScan until the scanner calls RegScan_ScanCount. For example, a scanner
        /// reporting 12 segments gives the bar a range of 0 to 12.
        /// </summary>
        public int MaximumProgress
        {
            get { return _maximumProgress; }
            set
            {
                _maximumProgress = value;
                RaisePropertyChangedEvent("MaximumProgress");
            }
        }

        /// <summary>
        /// Mirrors the static _iSegmentCounter. After the fourth finished segment of a 12-segment
        /// scan it reads 4, a third of the bar.
        /// </summary>
        public int CurrentProgress
        {
            get { return _currentProgress; }
            set
            {
                _currentProgress = value;
                RaisePropertyChangedEvent("CurrentProgress");
            }
        }

        /// <summary>
        /// The dialog rows refresh only when a new list is assigned here, because List&lt;T&gt;
        /// raises no collection-change events of its own. ModuleScanFunction and RemoveModelItems
        /// both rely on this by assigning a list rather than editing one in place.
        /// </summary>
        public List<ControlScanDetail> ModelPopScanList
        {
            get { return _ModelPopScanList; }
            set
            {
                _ModelPopScanList = value;
                RaisePropertyChangedEvent("ModelPopScanList");
            }
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                RaisePropertyChangedEvent("Caption");
            }
        }


        public string ModelName
        {
            get { return _modelName; }
            set
            {
                _modelName = value;
                RaisePropertyChangedEvent("ModelName");
            }
        }
        #endregion

        #region customer  scan function

        public ICommand CustScreenCommand
        {
            get { return new DelegateCommand(new Action(CustScanFunction), null); }
        }
        /// <summary>
        /// Opens the custom-scan panel. It shows all twelve category checkboxes with all of them
        /// selected, then clears leftover results from a previous scan.
        /// </summary>
        private
 void CustScanFunction()
        {
            // The same twelve ChkVisivility rows that PerformBack hides are revealed here, so the
            // two methods undo each other for the checkbox panel.
            ChkVisivilityMRU = true;
           
            ChkVisivilitydeep = true;
            ChkVisivilityhistory = true;
            ChkVisivilityvirtualdevice = true;
            ChkVisivilityinstall = true;
            ChkVisivilitystartup = true;
            
            ChkVisivilityLibrary = true;
            ChkVisivilityHelp = true;
          
            ChkVisivilityFonts = true;
          
            ChkVisivilitySystem = true;
            ChkVisivilityUser = true;
            ChkVisivilityControl = true;

            // Re-selecting everything here means the custom panel always opens with all boxes
            // ticked, whatever was unticked before.
            PControl = true; PUser = true; PSystem = true; PFonts = true; Pstartup = true; Pinstall = true; Pvirtualdevice = true; Pdeep = true; Phistory = true; PHelp = true; PLibrary = true; PMRU = true;

            //Load all option into to customer scan view
            ResetAllVisibility();
            // BackVisibility is set last, after ResetAllVisibility, so the back button stays
            // visible.
            BackVisibility = true;
        }

        /// <summary>
        /// Visibility of the control category checkbox row. The twelve ChkVisivility properties
        /// move together: CustScanFunction sets all of them true and PerformBack sets all of them
        /// false. No other method in this class writes them.
        /// </summary>
        public bool ChkVisivilityControl
        {
            get { return _chkVisivilityControl; }
            set
            {
                _chkVisivilityControl = value;
                RaisePropertyChangedEvent("ChkVisivilityControl");
            }
        }

        public bool ChkVisivilityUser
        {
            get { return _chkVisivilityUser; }
            set
            {
                _chkVisivilityUser = value;
                RaisePropertyChangedEvent("ChkVisivilityUser");
            }
        }

        public bool ChkVisivilitySystem
        {
            get { return _chkVisivilitySystem; }
            set
            {
                _chkVisivilitySystem = value;
                RaisePropertyChangedEvent("ChkVisivilitySystem");
            }
        }

        public bool ChkVisivilityFonts
        {
            get { return _chkVisivilityFonts; }
            set
            {
                _chkVisivilityFonts = value;
                RaisePropertyChangedEvent("ChkVisivilityFonts");
            }
        }

        public bool ChkVisivilityHelp
        {
            get { return _chkVisivilityHelp; }
            set
            {
                _chkVisivilityHelp = value;
                RaisePropertyChangedEvent("ChkVisivilityHelp");
            }
        }

        public bool ChkVisivilityLibrary
        {
            get { return _chkVisivilityLibrary; }
            set
            {
                _chkVisivilityLibrary = value;
                RaisePropertyChangedEvent("ChkVisivilityLibrary");
            }
        }

        public bool ChkVisivilitystartup
        {
            get { return _chkVisivilitystartup; }
            set
            {
                _chkVisivilitystartup = value;
                RaisePropertyChangedEvent("ChkVisivilitystartup");
            }
        }

        public bool ChkVisivilityinstall
        {
            get { return _chkVisivilityinstall; }
            set
            {
                _chkVisivilityinstall = value;
                RaisePropertyChangedEvent("ChkVisivilityinstall");
            }
        }

        public bool ChkVisivilityvirtualdevice
        {
            get { return _chkVisivilityvirtualdevice; }
            set
            {
                _chkVisivilityvirtualdevice = value;
                RaisePropertyChangedEvent("ChkVisivilityvirtualdevice");
            }
        }

        public bool ChkVisivilityhistory
        {
            get { return _chkVisivilityhistory; }
            set
            {
                _chkVisivilityhistory = value;
                RaisePropertyChangedEvent("ChkVisivilityhistory");
            }
        }

        public bool ChkVisivilitydeep
        {
            get { return _chkVisivilitydeep; }
            set
            {
                _chkVisivilitydeep = value;
                RaisePropertyChangedEvent("ChkVisivilitydeep");
            }
        }



        public bool ChkVisivilityMRU
        {
            get { return _chkVisivilityMRU; }
            set
            {
                _chkVisivilityMRU = value;
                RaisePropertyChangedEvent("ChkVisivilityMRU");
            }
        }


        /// <summary>
        /// All twelve start false, so the category checkboxes are hidden until CustScanFunction
        /// runs.
        /// </summary>
        private bool _chkVisivilityControl;
        private bool _chkVisivilityUser;
        private bool _chkVisivilitySystem;
        private bool _chkVisivilityFonts;
        private bool _chkVisivilityHelp;
        private bool _chkVisivilityLibrary;
        private bool _chkVisivilitystartup;
        private bool _chkVisivilityinstall;
        private bool _chkVisivilityvirtualdevice;
        private bool _chkVisivilityhistory;
        private bool _chkVisivilitydeep;
        private bool _chkVisivilityMRU;


        /// <summary>
        /// The twelve P* flags are the user's category choices. AllScanFunction needs at least one
        /// to be true, and they are copied onto cRegScan's Scan* switches and into FakeFixRegistry.
        /// </summary>
        public bool PControl
        {
            get { return _Control; }
            set
            {
                _Control = value;
                RaisePropertyChangedEvent("PControl");
            }
        }

        /// <summary>
        /// PUser sets cRegScan.ScanUser in the scan worker and is the second argument to
        /// FakeFixRegistry.
        /// </summary>
        public bool PUser
        {
            get { return _User; }
            set
            {
                _User = value;
                RaisePropertyChangedEvent("PUser");
            }
        }

        /// <summary>
        /// PSystem sets cRegScan.ScanFile and is the third argument to FakeFixRegistry. Its panel
        /// is the software one, driven by the short "SYSTEM" status label and the "SOFTWARE"
        /// sub-scan id.
        /// </summary>
        public bool PSystem
        {
            get { return _System; }
            set
            {
                _System = value;
                RaisePropertyChangedEvent("PSystem");
            }
        }

        /// <summary>
        /// PFonts sets cRegScan.ScanFont and is the fourth argument to FakeFixRegistry. The font
        /// category finishes under the sub-scan id "FONT".
        /// </summary>
        public bool PFonts
        {
            get { return _Fonts; }
            set
            {
                _Fonts = value;
                RaisePropertyChangedEvent("PFonts");
            }
        }
        /// <summary>
        /// PHelp sets cRegScan.ScanHelp and is the tenth argument to FakeFixRegistry, although it
        /// is declared fifth here.
        /// </summary>
        public bool PHelp
        {
            get { return _Help; }
            set
            {
                _Help = value;
                RaisePropertyChangedEvent("PHelp");
            }
        }
        /// <summary>
        /// PLibrary sets cRegScan.ScanSharedDll and is the eleventh argument to FakeFixRegistry.
        /// Its category finishes under the sub-scan id "SHAREDDLL".
        /// </summary>
        public bool PLibrary
        {
            get { return _Library; }
            set
            {
                _Library = value;
                RaisePropertyChangedEvent("PLibrary");
            }
        }
             
        /// <summary>
        /// Pstartup sets cRegScan.ScanStartupEntries and is the fifth argument to FakeFixRegistry.
        /// </summary>
        public bool Pstartup
        {
            get { return _startup; }
            set
            {
                _startup = value;
                RaisePropertyChangedEvent("Pstartup");
            }
        }

        /// <summary>
        /// Pinstall is the sixth argument to FakeFixRegistry. Its category finishes under the
        /// sub-scan id "UNINSTALL", not "INSTALL".
        /// </summary>
        public bool Pinstall
        {
            get { return _install; }
            set
            {
                _install = value;
                RaisePropertyChangedEvent("Pinstall");
            }
        }

        /// <summary>
        /// Pvirtualdevice sets cRegScan.ScanVDM and is the seventh argument to FakeFixRegistry. Its
        /// category finishes under the sub-scan id "VDM".
        /// </summary>
        public bool Pvirtualdevice
        {
            get { return _virtualdevice; }
            set
            {
                _virtualdevice = value;
                RaisePropertyChangedEvent("Pvirtualdevice");
            }
        }

        /// <summary>
        /// Phistory sets cRegScan.ScanHistory and is the ninth argument to FakeFixRegistry.
        /// </summary>
        public bool Phistory
        {
            get { return _history; }
            set
            {
                _history = value;
                RaisePropertyChangedEvent("Phistory");
            }
        }

        /// <summary>
        /// Pdeep sets cRegScan.ScanDeep and is the eighth argument to FakeFixRegistry, so it comes
        /// ahead of Phistory there.
        /// </summary>
        public bool Pdeep
        {
            get { return _deep; }
            set
            {
                _deep = value;
                RaisePropertyChangedEvent("Pdeep");
            }
        }

        /// <summary>
        /// PMRU sets cRegScan.ScanMru and is the last of the twelve arguments to FakeFixRegistry.
        /// </summary>
        public bool PMRU
        {
            get { return _MRU; }
            set
            {
                _MRU = value;
                RaisePropertyChangedEvent("PMRU");
            }
        }
       

        /// <summary>
        /// All twelve start true, so a scan started before the user unticks anything covers every
        /// category and passes AllScanFunction's at-least-one check.
        /// </summary>
        private bool _Control = true;
        private bool _User = true;
        private bool _System = true;
        private bool _Fonts = true;
        private bool _Help = true;
        private bool _Library = true;
        private bool _startup = true;
        private bool _install = true;
        private bool _virtualdevice = true;
        private bool _history = true;
        private bool _deep = true;
        private bool _MRU = true;

        #endregion

        #region Check control true or false
        /// <summary>
        /// There is one command per category checkbox. Each Chk*ScanCommand below builds a new
        /// DelegateCommand around its matching Check*ScanFunction on every read.
        /// </summary>
        public ICommand ChkControlScanCommand
        {
            get { return new DelegateCommand(new Action(CheckControlScanFunction), null); }
        }
        /// <summary>
        /// Both branches write back the value the property already has. The only effect is another
        /// PropertyChanged for PControl, and the same holds for the other Check*ScanFunction
        /// methods below.
        /// </summary>
        private
 void CheckControlScanFunction()
        {
            if (PControl == true)
            {
                PControl = true;
            }
            else
            {
                PControl = false;
            }
        }
        public ICommand ChkUserScanCommand
        {
            get { return new DelegateCommand(new Action(CheckUserScanFunction), null); }
        }
        private
 void CheckUserScanFunction()
        {
            if (PUser == true)
            {
                PUser = true;
            }
            else
            {
                PUser = false;
            }
        }

        public ICommand ChkFontScanCommand
        {
            get { return new DelegateCommand(new Action(CheckFontScanFunction), null); }
        }
        private
 void CheckFontScanFunction()
        {
            if (PFonts == true)
            {
                PFonts = true;
            }
            else
            {
                PFonts = false;
            }
        }
        public ICommand ChkSystemScanCommand
        {
            get { return new DelegateCommand(new Action(CheckSystemScanFunction), null); }
        }
        private
 void CheckSystemScanFunction()
        {
            if (PSystem == true)
            {
                PSystem = true;
            }
            else
            {
                PSystem = false;
            }
        }
        public ICommand ChkHelpScanCommand
        {
            get { return new DelegateCommand(new Action(CheckHelpScanFunction), null); }
        }
        private
 void CheckHelpScanFunction()
        {
            if (PHelp == true)
            {
                PHelp = true;
            }
            else
            {
                PHelp = false;
            }
        }
        public ICommand ChkLibrariesScanCommand
        {
            get { return new DelegateCommand(new Action(CheckLibrariesScanFunction), null); }
        }
        private
 void CheckLibrariesScanFunction()
        {
            if (PLibrary == true)
            {
                PLibrary = true;
            }
            else
            {
                PLibrary = false;
            }
        }




        public ICommand ChkStartUpScanCommand
        {
            get { return new DelegateCommand(new Action(CheckStartUpScanFunction), null); }
        }
        private
 void CheckStartUpScanFunction()
        {
            if (Pstartup == true)
            {
                Pstartup = true;
            }
            else
            {
                Pstartup = false;
            }
        }
        public ICommand ChkVirtualScanCommand
        {
            get { return new DelegateCommand(new Action(CheckVirtualScanFunction), null); }
        }
        private
 void CheckVirtualScanFunction()
        {
            if (Pvirtualdevice == true)
            {
                Pvirtualdevice = true;
            }
            else
            {
                Pvirtualdevice = false;
            }
        }
        public ICommand ChkInstallScanCommand
        {
            get { return new DelegateCommand(new Action(CheckInstallScanFunction), null); }
        }
        private
 void CheckInstallScanFunction()
        {
            if (Pinstall == true)
            {
                Pinstall = true;
            }
            else
            {
                Pinstall = false;
            }
        }
        public ICommand ChkHistoryScanCommand
        {
            get { return new DelegateCommand(new Action(CheckHistoryScanFunction), null); }
        }
        private
 void CheckHistoryScanFunction()
        {
            if (Phistory == true)
            {
                Phistory = true;
            }
            else
            {
                Phistory = false;
            }
        }
        public ICommand ChkDeepScanCommand
        {
            get { return new DelegateCommand(new Action(CheckDeepScanFunction), null); }
        }
        private
 void CheckDeepScanFunction()
        {
            if (Pdeep == true)
            {
                Pdeep = true;
            }
            else
            {
                Pdeep = false;
            }
        }
        public ICommand ChkMRUScanCommand
        {
            get { return new DelegateCommand(new Action(CheckMRUScanFunction), null); }
        }
        private
 void CheckMRUScanFunction()
        {
            if (PMRU == true)
            {
                PMRU = true;
            }
            else
            {
                PMRU = false;
            }
        }
        #endregion





        public string ISoftwareScanCounter
        {
            get { return _iSoftwareScanCounter; }
            set
            {
                _iSoftwareScanCounter = value;
                RaisePropertyChangedEvent("ISoftwareScanCounter");
            }
        }

        public string IUserScanCounter
        {
            get { return _iUserScanCounter; }
            set
            {
                _iUserScanCounter = value;
                RaisePropertyChangedEvent("IUserScanCounter");
            }
        }
      
        /// <summary>
        /// Written only by RegScan_ScanCount. SetupScan resets MaximumProgress but not this value,
        /// so between SetupScan and the scanner's first count it still holds the previous scan's
        /// count.
        /// </summary>
        public int IProgressMax
        {
            get { return _iProgressMax; }
            set
            {
                _iProgressMax = value;
                RaisePropertyChangedEvent("IProgressMax");
            }
        }
       

        /// <summary>
        /// Long paths are shortened for display: anything over 200 characters shows its first 60
        /// characters plus "....". A 250-character key path is therefore shown as 64 characters.
        /// Paths of 200 characters or fewer, null and empty are returned unchanged.
        /// </summary>
        public string SPath
        {
            get { return ((!string.IsNullOrEmpty(_sPath) && _sPath.Length > 200) ? _sPath.Substring(0, 60) + "...." : _sPath); }
            set
            {
                // Every write notifies, including the short category names that
                // RegScan_StatusChange puts here. Those are well under the 200-character limit, so
                // they are shown as they are.
                _sPath = value;
                RaisePropertyChangedEvent("SPath");
            }
        }



        #region Regsitry cleaner Scanning for PC Optimizer
        /// <summary>
        /// Scanner callback for the key currently being examined. The hive is always recorded, but
        /// the displayed path only changes while no stop is pending, so the abort message is not
        /// overwritten.
        /// </summary>
        private void RegScan_CurrentPath(string hive, string path)
        {

            // _sHive is static, so it holds the hive last reported by any scanner instance, and it
            // is recorded even while a stop is pending.
            _sHive = hive;
            if (ScanStopped == false)
            {
                // While a stop is pending, the path line stays as StopScanFunction left it,
                // because the check above keeps later callbacks from refilling it.
                SPath = path;
            }         
        }

        /// <summary>
        /// Counts keys visited. The counter is static, so it keeps counting across scans and
        /// instances because nothing here resets it.
        /// </summary>
        private void RegScan_KeyCount()
        {
            _iKeyCounter += 1;   
        }

        /// <summary>
        /// Phase and label go into static fields only. No bound property changes here, so this
        /// callback does not alter the screen.
        /// </summary>
        private void RegScan_LabelChange(string phase, string label)
        {
            _sPhase = phase;
            _sLabel = label;        
        }

        /// <summary>
        /// Scanner callback for each problem entry. It wraps the entry in a ControlScanDetail and
        /// files it under the category named by the last status label (_sSegment). A match reported
        /// before any recognised "SCANNING: ..." label goes into no list.
        /// </summary>
        private void RegScan_MatchItem(cLightning.ROOT_KEY root, string key, string value, string data, RESULT_TYPE id)
        {
            // A new ControlScanDetail is built for each match and added to at most one list, so
            // the category lists do not share entry objects with one another. IsDelete is set
            // later by the View_* methods.
            ControlScanDetail cScan = new ControlScanDetail();
            // Name and Root hold enum names produced by ToString(). RemoveModelItems turns Root
            // back into cLightning.ROOT_KEY with Enum.Parse, so this text form is what lets a
            // ticked entry be deleted later.
            cScan.Name = id.ToString();
            cScan.Value = value;
            cScan.Root = root.ToString();
            cScan.Key = key;
            cScan.Data = data;
            // id keeps the typed RESULT_TYPE. RemoveModelItems casts it to int to choose between
            // deleting a value and deleting a whole key.
            cScan.id = id; 
            // The comparison is case-insensitive because the label is upper-cased. Each case must
            // match the scanner's status text exactly, apart from case, or its matches are
            // dropped.
            switch (_sSegment.ToUpper())
            {
                case "SCANNING: SYSTEM CONTROL CLASSES":

                    // With a reset pending, the match is dropped: it is neither filed nor counted.
                    if (IsResetPending == true)
                        break;

                    controlScanList.Add(cScan);
                    // The running count is refreshed on every match. RegScan_SubScanComplete later
                    // overwrites it with the "Problems Found : " wording once the category is
                    // done.
                    IControlCounter = controlScanList.Count() > 0 ? "Problem Fount: " + (controlScanList).Count().ToString() : NoProblemsFound;
                    break;

                case "SCANNING: USER SOFTWARE":
                    if (IsResetPending == true)
                        break;
                    UserScanList.Add(cScan);
                    IUserCounter = UserScanList.Count() > 0 ? "Problem Fount: " + (UserScanList).Count().ToString() : NoProblemsFound;
                    break;
                // Software matches are filed under this long label, but RegScan_StatusChange has
                // no case for it. The software spinner is switched on by the short "SYSTEM" label
                // instead.
                case "SCANNING: SOFTWARE REGISTRATIONS":
                    if (IsResetPending == true)
                        break;
                    SoftwareScanList.Add(cScan);
                    ISoftWareCounter = SoftwareScanList.Count() > 0 ? "Problem Fount: " + (SoftwareScanList).Count().ToString() : NoProblemsFound;
                    break;
                // Font matches feed SystemFontScanList, which View_SystemFontScan shows. The
                // category completes under the sub-scan id "FONT".
                case "SCANNING: SYSTEM FONTS":
                    if (IsResetPending == true)
                        break;
                    SystemFontScanList.Add(cScan);
                    IFontCounter = SystemFontScanList.Count() > 0 ? "Problem Fount: " + (SystemFontScanList).Count().ToString() : NoProblemsFound;
                    break;
                // Help file matches are counted in ISystemHelpFileScanCount, which
                // RegScan_SubScanComplete overwrites under the id "HELP".
                case "SCANNING: REGISTERED HELP FILES":
                    if (IsResetPending == true)
                        break;
                    HelpFileScanList.Add(cScan);
                    ISystemHelpFileScanCount = HelpFileScanList.Count() > 0 ? "Problem Fount: " + (HelpFileScanList).Count().ToString() : NoProblemsFound;
                    break;
                // Shared-library matches feed LibrariesScanList. The category completes under the
                // id "SHAREDDLL", not "LIBRARY".
                case "SCANNING: SHARED LIBRARIES":
                    if (IsResetPending == true)
                        break;
                    LibrariesScanList.Add(cScan);
                    ISharedLibrariesScanCount = LibrariesScanList.Count() > 0 ? "Problem Fount: " + (LibrariesScanList).Count().ToString() : NoProblemsFound;
                    break;
                case "SCANNING: STARTUP OPTIONS":
                    // This branch has no IsResetPending check, so startup matches are recorded
                    // whatever that flag holds.
                    StartUpScanList.Add(cScan);
                    IStartUpScanCount = StartUpScanList.Count() > 0 ? "Problem Fount: " + (StartUpScanList).Count().ToString() : NoProblemsFound;
                    break;
                // Installed-software matches feed InstallationScanList and complete under the id
                // "UNINSTALL".
                case "SCANNING: INSTALLED SOFTWARE":
                    if (IsResetPending == true)
                        break;
                    InstallationScanList.Add(cScan);
                    IInstallationScanCount = InstallationScanList.Count() > 0 ? "Problem Fount: " + (InstallationScanList).Count().ToString() : NoProblemsFound;
                    break;
                // Virtual device matches feed DeviciesScanList and complete under the id "VDM".
                case "SCANNING: VIRTUAL DEVICES":
                    if (IsResetPending == true)
                        break;
                    DeviciesScanList.Add(cScan);
                    IDeviceScanCount = DeviciesScanList.Count() > 0 ? "Problem Fount: " + (DeviciesScanList).Count().ToString() : NoProblemsFound;
                    break;
                // History, deep scan and MRU matches complete under the ids "HISTORY", "DEEP" and
                // "MRU", the same words as their short status labels.
                case "SCANNING: APPLICATION HISTORY":
                    if (IsResetPending == true)
                        break;
                    HistoryScanList.Add(cScan);
                    IHistoryScanCount = HistoryScanList.Count() > 0 ? "Problem Fount: " + (HistoryScanList).Count().ToString() : NoProblemsFound;
                    break;
                case "SCANNING: DEEP SYSTEM SCAN":
                    if (IsResetPending == true)
                        break;
                    DeepSystemScanScanList.Add(cScan);
                    IDeepScanCount = DeepSystemScanScanList.Count() > 0 ? "Problem Fount: " + (DeepSystemScanScanList).Count().ToString() : NoProblemsFound;
                    break;
                case "SCANNING: MOST RECENTLY USED LISTS":
                    if (IsResetPending == true)
                        break;
                    MRUScanList.Add(cScan);
                    IMRUScanCount = MRUScanList.Count() > 0 ? "Problem Fount: " + (MRUScanList).Count().ToString() : NoProblemsFound;
                    break;
            }
            // Only the data of the most recent match is kept, and it is overwritten by the next
            // one.
            _sMatch = data;   
        }

        /// <summary>
        /// Called once per finished segment. The progress bar advances one step per segment,
        /// measured against the maximum set by RegScan_ScanCount. For example, with 12 segments the
        /// bar is full after the 12th call.
        /// </summary>
        private void RegScan_ProcessChange()
        {
            _iSegmentCounter += 1;
            CurrentProgress = _iSegmentCounter;    
        }

        public delegate
 void ProcessCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
        /// <summary>
        /// Copies the scanner's collected data into _Results so Fix All has entries to act on, and
        /// shows the Fix All button. When the scanner reports no data, both stay as they were.
        /// </summary>
        private void RegScan_ProcessCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_RegScan.Data.Count > 0)
            {
                // Building a new ObservableCollection from the scanner's list copies the entries
                // into a collection of its own. Later additions to _RegScan.Data therefore do not
                // appear in _Results until the next copy.
                _Results = new ObservableCollection<ScanData>(_RegScan.Data);
                FixAllVisibility = true;
            }
            
        }

         
        /// <summary>
        /// Runs when the whole scan ends. It resets the buttons, builds the share text and posts
        /// the result.
        /// </summary>
        private void RegScan_ScanComplete()
            {
                // iCount is taken from _Results as it stood before this method refreshes it, so it
                // depends on ProcessCompleted having already filled _Results.
                int iCount = 0;

                if (!(Equals(_Results, null)))
                {
                    if (_Results.Count > 0)
                    {
                        // For example, if an earlier copy left 7 entries, iCount is 7 and the
                        // errors-detected text is chosen below. An empty _Results leaves iCount at
                        // 0 and picks the no-errors text.
                        iCount = _Results.Count;
                    }
                }

                // After Stop, CancellationPending is true, so a cancelled scan leaves the screen
                // as StopScanFunction set it and posts no result.
                if (Equals(_RegScanBackgroundWorker, null) || !_RegScanBackgroundWorker.CancellationPending)
                {
                    {
                        // The new segment text matches no case in RegScan_MatchItem, so a match
                        // that arrives after completion is filed in no list.
                        _sSegment = "analyze process Completed...";
                        #region
                        // This is the same copy as in RegScan_ProcessCompleted, so _Results and
                        // Fix All reflect the finished scan whichever of the two callbacks runs
                        // first. iCount above was already taken from the old _Results.
                        if (_RegScan.Data.Count > 0)
                        {
                            _Results = new ObservableCollection<ScanData>(_RegScan.Data);
                            FixAllVisibility = true;
                        }

                        #endregion
                        // The status line announces the end, and the shortened path line is
                        // cleared next so the last key scanned does not stay on screen.
                        ScanStatusPath = "Anlayze process completed...";
                        SPath = string.Empty;
                        // Scan Now, Share, Back and the category panel come back, and the Stop
                        // controls are hidden.
                        EnableDisableCust = ScanNowEnable = ShareVisibility = BackVisibility = ScanNowVisibility = true;
                        ScanStopEnable = ScanStopVisibility = false;

                        // Posting the result must not break scan completion, so any exception from
                        // it is swallowed.
                        try
                        {
                            // The result message only says whether errors were found, not how
                            // many.
                            RegisteryCleanerResultShare = GlobalVariables.UserName + "initiated scan with Registry Cleaner. \n " + (iCount > 0 ? "Registry Cleaner has detected some errors: Fix now!" : "Registry Cleaner has detected no errors.");
                            // The shorter caption sent with the result differs only in wording
                            // between the errors-found and no-errors cases.
                            var message = iCount > 0 ? "Get  PC Optimizer now!" : "Get  PC Optimizer today!";
                            // Scan results are posted with 1 as the first argument; the Fix All
                            // completion posts with 2.
                            GlobalVariables.PostUserActionResult(1, RegisteryCleanerResultShare, message, "Registry Cleaner");
                        }
                        catch { }
                    }
                }
           }
             
        private void RegScan_ScanCount(int count)
        {
            // For example, a count of 12 sets both values to 12, so twelve RegScan_ProcessChange
            // calls fill the bar.
            IProgressMax = count;
            MaximumProgress = count;          
        }

        /// <summary>
        /// Scanner status callback. The label always becomes the current segment, even after Stop,
        /// so RegScan_MatchItem keeps filing by category. Panel updates happen only while no stop
        /// is pending.
        /// </summary>
        private void RegScan_StatusChange(string label)
            {
                _sSegment = label;
             
                if (ScanStopped == false)
                {
                    // Labels are upper-cased before matching, so the scanner may send them in any
                    // letter case.
                    switch (label.ToUpper())
                    {                    
                        // Long "SCANNING: ..." labels mark a category as in progress: the spinner
                        // is shown and its result text and detail button are hidden.
                        case "SCANNING: SYSTEM CONTROL CLASSES":
                            #region

                            // A pending reset skips only the panel change; the label has already
                            // been stored in _sSegment above, so matches are still routed by it.
                            if (IsResetPending == true)
                                break;

                            // Long labels switch the spinner on without touching SPath;
                            // RegScan_CurrentPath keeps the path line filled.
                            ProcessConrolScan = true;
                            DetailConrolScan = false;
                            BtnContolScanDetail = false;
                            #endregion
                            break;

                        case "SCANNING: USER SOFTWARE":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessUserScan = true;
                            DetailUserScan = false;
                            BtnUserScanDetail = false;
                            #endregion
                            break;


                        case "SCANNING: SYSTEM FONTS":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessFontScanDetail = true;
                            DetailFontScanDetail = false;
                            BtnFontScanDetail = false;
                            #endregion
                            break;

                        case "SCANNING: REGISTERED HELP FILES":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessHelpFileScanDetail = true;
                            DetailHelpFileScanDetail = false;
                            BtnHelpFileScanDetail = false;
                            #endregion
                            break;

                        case "SCANNING: SHARED LIBRARIES":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessLibrarieScanDetail = true;
                            DetailLibrariesScanDetail = false;
                            BtnLibrariesScanDetail = false;
                            #endregion
                            break;

                        // This startup branch checks IsResetPending, unlike the startup branch in
                        // RegScan_MatchItem.
                        case "SCANNING: STARTUP OPTIONS":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessStartUpScanDetail = true;
                            DetailStartUpScanDetail = false;
                            BtnStartUpScanDetail = false;
                            #endregion
                            break;

                        case "SCANNING: INSTALLED SOFTWARE":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessInstallationDetail = true;
                            DetailInstallationScanDetail = false;
                            BtnInstallationScanDetail = false;
                            #endregion
                            break;

                        case "SCANNING: VIRTUAL DEVICES":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessDeviceScanDetail = true;
                            DetailDeviceScanDetail = false;
                            BtnStartDeviceDetail = false;
                            #endregion
                            break;

                        case "SCANNING: APPLICATION HISTORY":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessHistoryScanDetail = true;
                            DetailHistoryScanDetail = false;
                            BtnHistoryScanDetail = false;
                            #endregion
                            break;

                        case "SCANNING: DEEP SYSTEM SCAN":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessDeepScanDetail = true;
                            DetailDeepScanDetail = false;
                            BtnDeepScanDetail = false;
                            #endregion
                            break;

                        case "SCANNING: MOST RECENTLY USED LISTS":
                            #region
                            if (IsResetPending == true)
                                break;
                            ProcessMRUScanDetail = true;
                            DetailMRUScanDetail = false;
                            BtnMRUScanDetail = false;
                            #endregion
                            break;


                            
                        // Short labels also mark the category as in progress, and they write a
                        // readable category name into the path line.
                        case "CONTROL":
                            #region
                            // Short labels write a fixed category name into SPath. The next
                            // RegScan_CurrentPath call replaces it with the key being scanned, as
                            // long as no stop is pending.
                            if (IsResetPending == true)
                                break;
                            SPath = "Controls";
                            ProcessConrolScan = true;
                            DetailConrolScan = false;
                            BtnContolScanDetail = false;
                            #endregion
                            break;

                        case "USER":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "Users";
                            ProcessUserScan = true;
                            DetailUserScan = false;
                            BtnUserScanDetail = false;
                            #endregion
                            break;

                        // The short "SYSTEM" label drives the software panel (the
                        // ProcessSoftScanDetail triplet), which is the category PSystem selects.
                        case "SYSTEM":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "System Software";
                            ProcessSoftScanDetail = true;
                            DetailSoftwareScanDetail = false;
                            BtnSoftwareScanScanDetail = false;
                            #endregion
                            break;

                        case "FONTS":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "System Fonts";
                            ProcessFontScanDetail = true;
                            DetailFontScanDetail = false;
                            BtnFontScanDetail = false;
                            #endregion
                            break;

                        case "HELP":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "Help";
                            ProcessHelpFileScanDetail = true;
                            DetailHelpFileScanDetail = false;
                            BtnHelpFileScanDetail = false;
                            #endregion
                            break;

                        case "LIBRARY":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "Shared Libraries";
                            ProcessLibrarieScanDetail = true;
                            DetailLibrariesScanDetail = false;
                            BtnLibrariesScanDetail = false;
                            #endregion
                            break;

                        case "STARTUP":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "Satrt Up";
                            ProcessStartUpScanDetail = true;
                            DetailStartUpScanDetail = false;
                            BtnStartUpScanDetail = false;
                            #endregion
                            break;

                        case "INSTALL":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "Installation";
                            ProcessInstallationDetail = true;
                            DetailInstallationScanDetail = false;
                            BtnInstallationScanDetail = false;
                            #endregion
                            break;

                        case "VIRTUALDEVICE":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "Virtual Devices";
                            ProcessDeviceScanDetail = true;
                            DetailDeviceScanDetail = false;
                            BtnStartDeviceDetail = false;
                            #endregion
                            break;

                        case "HISTORY":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "History File";
                            ProcessHistoryScanDetail = true;
                            DetailHistoryScanDetail = false;
                            BtnHistoryScanDetail = false;
                            #endregion
                            break;

                        case "DEEP":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "Deep Scan";
                            ProcessDeepScanDetail = true;
                            DetailDeepScanDetail = false;
                            BtnDeepScanDetail = false;
                            #endregion
                            break;

                        case "MRU":
                            #region
                            if (IsResetPending == true)
                                break;
                            SPath = "MRU";
                            ProcessMRUScanDetail = true;
                            DetailMRUScanDetail = false;
                            BtnMRUScanDetail = false;
                            #endregion
                            break;

                            

                        // Labels ending in "FIX" hide every part of that category's panel,
                        // including the result text.
                        case "CONTROLFIX":
                            #region
                            ProcessConrolScan = false;
                            DetailConrolScan = false;
                            BtnContolScanDetail = false;
                            #endregion
                            break;

                        case "USERFIX":
                            #region
                            ProcessUserScan = false;
                            DetailUserScan = false;
                            BtnUserScanDetail = false;
                            #endregion
                            break;

                        case "SYSTEMFIX":
                            #region
                            ProcessSoftScanDetail = false;
                            DetailSoftwareScanDetail = false;
                            BtnSoftwareScanScanDetail = false;
                            #endregion
                            break;

                        case "FONTSFIX":
                            #region
                            ProcessFontScanDetail = false;
                            DetailFontScanDetail = false;
                            BtnFontScanDetail = false;
                            #endregion
                            break;

                        case "HELPFIX":
                            #region
                            ProcessHelpFileScanDetail = false;
                            DetailHelpFileScanDetail = false;
                            BtnHelpFileScanDetail = false;
                            #endregion
                            break;

                        case "LIBRARYFIX":
                            #region
                            ProcessLibrarieScanDetail = false;
                            DetailLibrariesScanDetail = false;
                            BtnLibrariesScanDetail = false;
                            #endregion
                            break;

                        case "STARTUPFIX":
                            #region
                            ProcessStartUpScanDetail = false;
                            DetailStartUpScanDetail = false;
                            BtnStartUpScanDetail = false;
                            #endregion
                            break;

                        case "INSTALLFIX":
                            #region
                            ProcessInstallationDetail = false;
                            DetailInstallationScanDetail = false;
                            BtnInstallationScanDetail = false;
                            #endregion
                            break;

                        case "VIRTUALDEVICEFIX":
                            #region
                            ProcessDeviceScanDetail = false;
                            DetailDeviceScanDetail = false;
                            BtnStartDeviceDetail = false;
                            #endregion
                            break;

                        // The scanner must send "HISTORYLFIX" spelled exactly this way for this
                        // branch to run.
                        case "HISTORYLFIX":
                            #region
                            ProcessHistoryScanDetail = false;
                            DetailHistoryScanDetail = false;
                            BtnHistoryScanDetail = false;
                            #endregion
                            break;

                        case "DEEPFIX":
                            #region
                            ProcessDeepScanDetail = false;
                            DetailDeepScanDetail = false;
                            BtnDeepScanDetail = false;
                            #endregion
                            break;

                        case "MRUFIX":
                            #region
                            ProcessMRUScanDetail = false;
                            DetailMRUScanDetail = false;
                            BtnMRUScanDetail = false;
                            #endregion
                            break;

                    }
                }
            }

        /// <summary>
        /// Called when one category finishes. It replaces the running count with the final text,
        /// swaps the spinner for the result, and shows the detail button only when problems were
        /// found.
        /// </summary>
        private void RegScan_SubScanComplete(string id)
            {
                // While a stop is pending, no category is marked finished, since StopScanFunction
                // has already hidden every panel through ResetAllVisibility.
                if (ScanStopped == false)
                {
                    // These ids are compared without upper-casing and differ from the status
                    // labels (SOFTWARE, FONT, SHAREDDLL, UNINSTALL, VDM), so they must match the
                    // scanner's ids exactly.
                    switch (id)
                    {
                        case "CONTROL":
                            #region
                            // With a reset pending, the category keeps its spinner, and neither
                            // its count nor its detail button changes.
                            if (IsResetPending == true)
                                break;
                            // Example: 3 control entries give "Problems Found :  3", with two
                            // spaces after the colon as in this case's literal; an empty list
                            // gives NoProblemsFound.
                            IControlCounter = controlScanList.ToList().Count() > 0 ? "Problems Found :  " + controlScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessConrolScan = false;
                            DetailConrolScan = true;
                            // This method only turns the detail button on. RegScan_StatusChange
                            // hid it when the category began, so an empty category ends with its
                            // result text shown and no button.
                            if (controlScanList.Count > 0)
                            {
                                BtnContolScanDetail = true;
                            }

                            #endregion
                            break;

                        case "USER":
                            #region
                            if (IsResetPending == true)
                                break;
                            // Example: 2 user entries give "Problems Found : 2", with one space
                            // after the colon, as in the cases below.
                            IUserCounter = UserScanList.ToList().Count() > 0 ? "Problems Found : " + UserScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessUserScan = false;
                            DetailUserScan = true;
                            if (UserScanList.ToList().Count() > 0)
                            {
                                BtnUserScanDetail = true;
                            }
                            #endregion
                            break;

                        case "SOFTWARE":
                            #region
                            if (IsResetPending == true)
                                break;
                            // The software case shows the result text before switching the spinner
                            // off; the end state matches the other cases.
                            ISoftWareCounter = SoftwareScanList.ToList().Count() > 0 ? "Problems Found : " + SoftwareScanList.ToList().Count().ToString() : NoProblemsFound;
                            DetailSoftwareScanDetail = true;
                            if (SoftwareScanList.ToList().Count() > 0)
                            { BtnSoftwareScanScanDetail = true; }
                            ProcessSoftScanDetail = false;
                            #endregion
                            break;

                        case "FONT":
                            #region
                            if (IsResetPending == true)
                                break;
                            // The font case hides the spinner before showing the result text. The
                            // order differs from most cases, but the end state is the same.
                            IFontCounter = SystemFontScanList.ToList().Count() > 0 ? "Problems Found : " + SystemFontScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessFontScanDetail = false;
                            if (SystemFontScanList.Count > 0)
                            {
                                BtnFontScanDetail = true;
                            }
                            DetailFontScanDetail = true;
                            #endregion
                            break;

                        case "HELP":
                            #region
                            if (IsResetPending == true)
                                break;
                            ISystemHelpFileScanCount = HelpFileScanList.ToList().Count() > 0 ? "Problems Found : " + HelpFileScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessHelpFileScanDetail = false;
                            DetailHelpFileScanDetail = true;
                            if (HelpFileScanList.Count > 0)
                            {
                                BtnHelpFileScanDetail = true;
                            }
                            #endregion
                            break;

                        // Shared libraries finish under "SHAREDDLL", while their status labels are
                        // "SCANNING: SHARED LIBRARIES" and "LIBRARY".
                        case "SHAREDDLL":
                            #region
                            if (IsResetPending == true)
                                break;
                            ISharedLibrariesScanCount = LibrariesScanList.ToList().Count() > 0 ? "Problems Found : " + LibrariesScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessLibrarieScanDetail = false;
                            DetailLibrariesScanDetail = true;
                            if (LibrariesScanList.Count > 0)
                            { BtnLibrariesScanDetail = true; }
                            #endregion
                            break;

                        case "STARTUP":
                            #region
                            if (IsResetPending == true)
                                break;
                            IStartUpScanCount = StartUpScanList.ToList().Count() > 0 ? "Problems Found : " + StartUpScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessStartUpScanDetail = false;
                            DetailStartUpScanDetail = true;
                            if (StartUpScanList.Count > 0)
                            {
                                BtnStartUpScanDetail = true;
                            }
                            #endregion
                            break;

                        // Installation finishes under "UNINSTALL", while its short status label is
                        // "INSTALL".
                        case "UNINSTALL":
                            #region
                            if (IsResetPending == true)
                                break;
                            IInstallationScanCount = InstallationScanList.ToList().Count() > 0 ? "Problems Found : " + InstallationScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessInstallationDetail = false;
                            DetailInstallationScanDetail = true;
                            if (InstallationScanList.Count > 0)
                            { BtnInstallationScanDetail = true; }
                            #endregion
                            break;

                        // Virtual devices finish under "VDM", while their short status label is
                        // "VIRTUALDEVICE".
                        case "VDM":
                            #region
                            if (IsResetPending == true)
                                break;
                            IDeviceScanCount = DeviciesScanList.ToList().Count() > 0 ? "Problems Found : " + DeviciesScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessDeviceScanDetail = false;
                            DetailDeviceScanDetail = true;
                            if (DeviciesScanList.Count > 0)
                            { BtnStartDeviceDetail = true; }
                            #endregion
                            break;

                        case "HISTORY":
                            #region
                            if (IsResetPending == true)
                                break;
                            IHistoryScanCount = HistoryScanList.ToList().Count() > 0 ? "Problems Found : " + HistoryScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessHistoryScanDetail = false;
                            DetailHistoryScanDetail = true;
                            if (HistoryScanList.Count > 0)
                            { BtnHistoryScanDetail = true; }
                            #endregion
                            break;

                        case "DEEP":
                            #region
                            if (IsResetPending == true)
                                break;
                            IDeepScanCount = DeepSystemScanScanList.ToList().Count() > 0 ? "Problems Found : " + DeepSystemScanScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessDeepScanDetail = false;
                            DetailDeepScanDetail = true;
                            if (DeepSystemScanScanList.Count > 0)
                            { BtnDeepScanDetail = true; }
                            #endregion
                            break;

                        case "MRU":
                            #region
                            if (IsResetPending == true)
                                break;
                            IMRUScanCount = MRUScanList.ToList().Count() > 0 ? "Problems Found : " + MRUScanList.ToList().Count().ToString() : NoProblemsFound;
                            ProcessMRUScanDetail = false;
                            DetailMRUScanDetail = true;
                            if (MRUScanList.Count() > 0)
                            {
                                BtnMRUScanDetail = true;
                            }
                            #endregion
                            break;

                    }
                }
            }
        #endregion

        #region All Scan LEVEL Visibility
        #region Scan

        /// <summary>
        /// Each category has three flags. Process* shows its spinner while it is scanned, Detail*
        /// shows its result text, and Btn* shows its detail button. ResetAllVisibility clears all
        /// of them, RegScan_StatusChange sets the starting state and RegScan_SubScanComplete the
        /// finished one.
        /// </summary>
        private bool _rescanVisivility;
        private bool _fixAllVisibility;
        private bool _detailConrolScan;
        private bool _processConrolScan;
        private bool _btnContolScanDetail;
        private bool _processUserScan;
        private bool _detailUserScan;
        private bool _btnUserScanDetail;
        private bool _processSoftScanDetail;
        private bool _detailSoftwareScanDetail;
        private bool _btnSoftwareScanScanDetail;
        private bool _processFontScanDetail;
        private bool _detailFontScanDetail;
        private bool _btnFontScanDetail;
        private bool _processHelpFileScanDetail;
        private bool _detailHelpFileScanDetail;
        private bool _btnHelpFileScanDetail;
        private bool _processLibrarieScanDetail;
        private bool _detailLibrariesScanDetail;
        private bool _btnLibrariesScanDetail;
        private bool _processStartUpScanDetail;
        private bool _detailStartUpScanDetail;
        private bool _btnStartUpScanDetail;
        private bool _processInstallationDetail;
        private bool _detailInstallationScanDetail;
        private bool _btnInstallationScanDetail;
        private bool _processDeviceScanDetail;
        private bool _detailDeviceScanDetail;
        private bool _btnStartDeviceDetail;
        private bool _processHistoryScanDetail;
        private bool _detailHistoryScanDetail;
        private bool _btnHistoryScanDetail;
        private bool _processDeepScanDetail;
        private bool _detailDeepScanDetail;
        private bool _btnDeepScanDetail;
        private bool _processMRUScanDetail;
        private bool _detailMRUScanDetail;
        private bool _btnMRUScanDetail;

        public bool RescanVisivility
        {
            get { return _rescanVisivility; }
            set
            {
                _rescanVisivility = value;
                RaisePropertyChangedEvent("RescanVisivility");
            }
        }
        /// <summary>
        /// Fix All is shown when a scan produced data, in RegScan_ProcessCompleted or
        /// RegScan_ScanComplete. It is hidden by ResetAllVisibility, AllScanFunction and the Fix
        /// All completion.
        /// </summary>
        public bool FixAllVisibility
        {
            get { return _fixAllVisibility; }
            set
            {
                _fixAllVisibility = value;
                RaisePropertyChangedEvent("FixAllVisibility");
            }
        }


        /// <summary>
        /// Control result text. Only RegScan_SubScanComplete under "CONTROL" turns it on; the
        /// category's start and "CONTROLFIX" labels and ResetAllVisibility turn it off.
        /// </summary>
        public bool DetailConrolScan
        {
            get { return _detailConrolScan; }
            set
            {
                _detailConrolScan = value;
                RaisePropertyChangedEvent("DetailConrolScan");
            }
        }


        /// <summary>
        /// Control spinner: on for the labels "SCANNING: SYSTEM CONTROL CLASSES" and "CONTROL", off
        /// at the sub-scan id "CONTROL" and the label "CONTROLFIX".
        /// </summary>
        public bool ProcessConrolScan
        {
            get { return _processConrolScan; }
            set
            {
                _processConrolScan = value;
                RaisePropertyChangedEvent("ProcessConrolScan");
            }
        }

        /// <summary>
        /// Control detail button. It is shown when "CONTROL" completes, and only if controlScanList
        /// has entries.
        /// </summary>
        public bool BtnContolScanDetail
        {
            get { return _btnContolScanDetail; }
            set
            {
                _btnContolScanDetail = value;
                RaisePropertyChangedEvent("BtnContolScanDetail");
            }
        }


        /// <summary>
        /// User spinner: on for "SCANNING: USER SOFTWARE" and "USER", off at the sub-scan id "USER"
        /// and the label "USERFIX".
        /// </summary>
        public bool ProcessUserScan
        {
            get { return _processUserScan; }
            set
            {
                _processUserScan = value;
                RaisePropertyChangedEvent("ProcessUserScan");
            }
        }

        public bool DetailUserScan
        {
            get { return _detailUserScan; }
            set
            {
                _detailUserScan = value;
                RaisePropertyChangedEvent("DetailUserScan");
            }
        }

        public bool BtnUserScanDetail
        {
            get { return _btnUserScanDetail; }
            set
            {
                _btnUserScanDetail = value;
                RaisePropertyChangedEvent("BtnUserScanDetail");
            }
        }

        /// <summary>
        /// Software spinner: on for the short label "SYSTEM" and in SoftwareScanFunction, off at
        /// the sub-scan id "SOFTWARE" and the label "SYSTEMFIX".
        /// </summary>
        public bool ProcessSoftScanDetail
        {
            get { return _processSoftScanDetail; }
            set
            {
                _processSoftScanDetail = value;
                RaisePropertyChangedEvent("ProcessSoftScanDetail");
            }
        }

        public bool DetailSoftwareScanDetail
        {
            get { return _detailSoftwareScanDetail; }
            set
            {
                _detailSoftwareScanDetail = value;
                RaisePropertyChangedEvent("DetailSoftwareScanDetail");
            }
        }

        public bool BtnSoftwareScanScanDetail
        {
            get { return _btnSoftwareScanScanDetail; }
            set
            {
                _btnSoftwareScanScanDetail = value;
                RaisePropertyChangedEvent("BtnSoftwareScanScanDetail");
            }
        }

        /// <summary>
        /// Font spinner: on for "SCANNING: SYSTEM FONTS" and "FONTS", off at the sub-scan id "FONT"
        /// and the label "FONTSFIX".
        /// </summary>
        public bool ProcessFontScanDetail
        {
            get { return _processFontScanDetail; }
            set
            {
                _processFontScanDetail = value;
                RaisePropertyChangedEvent("ProcessFontScanDetail");
            }
        }

        public bool DetailFontScanDetail
        {
            get { return _detailFontScanDetail; }
            set
            {
                _detailFontScanDetail = value;
                RaisePropertyChangedEvent("DetailFontScanDetail");
            }
        }

        public bool BtnFontScanDetail
        {
            get { return _btnFontScanDetail; }
            set
            {
                _btnFontScanDetail = value;
                RaisePropertyChangedEvent("BtnFontScanDetail");
            }
        }

        /// <summary>
        /// Help file spinner: on for "SCANNING: REGISTERED HELP FILES" and "HELP", off at the
        /// sub-scan id "HELP" and the label "HELPFIX".
        /// </summary>
        public bool ProcessHelpFileScanDetail
        {
            get { return _processHelpFileScanDetail; }
            set
            {
                _processHelpFileScanDetail = value;
                RaisePropertyChangedEvent("ProcessHelpFileScanDetail");
            }
        }

        public bool DetailHelpFileScanDetail
        {
            get { return _detailHelpFileScanDetail; }
            set
            {
                _detailHelpFileScanDetail = value;
                RaisePropertyChangedEvent("DetailHelpFileScanDetail");
            }
        }

        public bool BtnHelpFileScanDetail
        {
            get { return _btnHelpFileScanDetail; }
            set
            {
                _btnHelpFileScanDetail = value;
                RaisePropertyChangedEvent("BtnHelpFileScanDetail");
            }
        }

        /// <summary>
        /// Shared-library spinner: on for "SCANNING: SHARED LIBRARIES" and "LIBRARY", off at the
        /// sub-scan id "SHAREDDLL" and the label "LIBRARYFIX".
        /// </summary>
        public bool ProcessLibrarieScanDetail
        {
            get { return _processLibrarieScanDetail; }
            set
            {
                _processLibrarieScanDetail = value;
                RaisePropertyChangedEvent("ProcessLibrarieScanDetail");
            }
        }

        public bool DetailLibrariesScanDetail
        {
            get { return _detailLibrariesScanDetail; }
            set
            {
                _detailLibrariesScanDetail = value;
                RaisePropertyChangedEvent("DetailLibrariesScanDetail");
            }
        }

        public bool BtnLibrariesScanDetail
        {
            get { return _btnLibrariesScanDetail; }
            set
            {
                _btnLibrariesScanDetail = value;
                RaisePropertyChangedEvent("BtnLibrariesScanDetail");
            }
        }

        /// <summary>
        /// Startup spinner: on for "SCANNING: STARTUP OPTIONS" and "STARTUP", off at the sub-scan
        /// id "STARTUP" and the label "STARTUPFIX".
        /// </summary>
        public bool ProcessStartUpScanDetail
        {
            get { return _processStartUpScanDetail; }
            set
            {
                _processStartUpScanDetail = value;
                RaisePropertyChangedEvent("ProcessStartUpScanDetail");
            }
        }

        public bool DetailStartUpScanDetail
        {
            get { return _detailStartUpScanDetail; }
            set
            {
                _detailStartUpScanDetail = value;
                RaisePropertyChangedEvent("DetailStartUpScanDetail");
            }
        }

        public bool BtnStartUpScanDetail
        {
            get { return _btnStartUpScanDetail; }
            set
            {
                _btnStartUpScanDetail = value;
                RaisePropertyChangedEvent("BtnStartUpScanDetail");
            }
        }

        /// <summary>
        /// Installation spinner: on for "SCANNING: INSTALLED SOFTWARE" and "INSTALL", off at the
        /// sub-scan id "UNINSTALL" and the label "INSTALLFIX".
        /// </summary>
        public bool ProcessInstallationDetail
        {
            get { return _processInstallationDetail; }
            set
            {
                _processInstallationDetail = value;
                RaisePropertyChangedEvent("ProcessInstallationDetail");
            }
        }

        public bool DetailInstallationScanDetail
        {
            get { return _detailInstallationScanDetail; }
            set
            {
                _detailInstallationScanDetail = value;
                RaisePropertyChangedEvent("DetailInstallationScanDetail");
            }
        }

        public bool BtnInstallationScanDetail
        {
            get { return _btnInstallationScanDetail; }
            set
            {
                _btnInstallationScanDetail = value;
                RaisePropertyChangedEvent("BtnInstallationScanDetail");
            }
        }

        /// <summary>
        /// Virtual device spinner: on for "SCANNING: VIRTUAL DEVICES" and "VIRTUALDEVICE", off at
        /// the sub-scan id "VDM" and the label "VIRTUALDEVICEFIX".
        /// </summary>
        public bool ProcessDeviceScanDetail
        {
            get { return _processDeviceScanDetail; }
            set
            {
                _processDeviceScanDetail = value;
                RaisePropertyChangedEvent("ProcessDeviceScanDetail");
            }
        }

        public bool DetailDeviceScanDetail
        {
            get { return _detailDeviceScanDetail; }
            set
            {
                _detailDeviceScanDetail = value;
                RaisePropertyChangedEvent("DetailDeviceScanDetail");
            }
        }

        public bool BtnStartDeviceDetail
        {
            get { return _btnStartDeviceDetail; }
            set
            {
                _btnStartDeviceDetail = value;
                RaisePropertyChangedEvent("BtnStartDeviceDetail");
            }
        }

        /// <summary>
        /// History spinner: on for "SCANNING: APPLICATION HISTORY" and "HISTORY", off at the
        /// sub-scan id "HISTORY" and the label "HISTORYLFIX".
        /// </summary>
        public bool ProcessHistoryScanDetail
        {
            get { return _processHistoryScanDetail; }
            set
            {
                _processHistoryScanDetail = value;
                RaisePropertyChangedEvent("ProcessHistoryScanDetail");
            }
        }

        public bool DetailHistoryScanDetail
        {
            get { return _detailHistoryScanDetail; }
            set
            {
                _detailHistoryScanDetail = value;
                RaisePropertyChangedEvent("DetailHistoryScanDetail");
            }
        }

        public bool BtnHistoryScanDetail
        {
            get { return _btnHistoryScanDetail; }
            set
            {
                _btnHistoryScanDetail = value;
                RaisePropertyChangedEvent("BtnHistoryScanDetail");
            }
        }

        /// <summary>
        /// Deep scan spinner: on for "SCANNING: DEEP SYSTEM SCAN" and "DEEP", off at the sub-scan
        /// id "DEEP" and the label "DEEPFIX".
        /// </summary>
        public bool ProcessDeepScanDetail
        {
            get { return _processDeepScanDetail; }
            set
            {
                _processDeepScanDetail = value;
                RaisePropertyChangedEvent("ProcessDeepScanDetail");
            }
        }

        public bool DetailDeepScanDetail
        {
            get { return _detailDeepScanDetail; }
            set
            {
                _detailDeepScanDetail = value;
                RaisePropertyChangedEvent("DetailDeepScanDetail");
            }
        }

        public bool BtnDeepScanDetail
        {
            get { return _btnDeepScanDetail; }
            set
            {
                _btnDeepScanDetail = value;
                RaisePropertyChangedEvent("BtnDeepScanDetail");
            }
        }

        /// <summary>
        /// MRU spinner: on for "SCANNING: MOST RECENTLY USED LISTS" and "MRU", off at the sub-scan
        /// id "MRU" and the label "MRUFIX".
        /// </summary>
        public bool ProcessMRUScanDetail
        {
            get { return _processMRUScanDetail; }
            set
            {
                _processMRUScanDetail = value;
                RaisePropertyChangedEvent("ProcessMRUScanDetail");
            }
        }

        public bool DetailMRUScanDetail
        {
            get { return _detailMRUScanDetail; }
            set
            {
                _detailMRUScanDetail = value;
                RaisePropertyChangedEvent("DetailMRUScanDetail");
            }
        }

        public bool BtnMRUScanDetail
        {
            get { return _btnMRUScanDetail; }
            set
            {
                _btnMRUScanDetail = value;
                RaisePropertyChangedEvent("BtnMRUScanDetail");
            }
        }


        /// <summary>
        /// Status prefix shown next to SPath. It moves through "Being Scanned :", the completion or
        /// abort text, and "Currently Optimizing : " during Fix All; ResetAllVisibility empties it.
        /// </summary>
        public string ScanStatusPath
        {
            get { return _scanStatusPath; }
            set
            {
                _scanStatusPath = value;
                RaisePropertyChangedEvent("ScanStatusPath");
            }
        }

        /// <summary>
        /// Count line in the detail dialog. The View_* methods write "Problems Found : N" even when
        /// N is zero, while RemoveModelItems falls back to NoProblemsFound when nothing is left.
        /// </summary>
        public string IResultsCounter
        {
            get { return _iResultsCounter; }
            set
            {
                _iResultsCounter = value;
                RaisePropertyChangedEvent("IResultsCounter");
            }
        }
        /// <summary>
        /// Control result text: "Problem Fount: N" while matches arrive, then "Problems Found :  N"
        /// or NoProblemsFound when "CONTROL" finishes. RemoveModelItems does not touch it, so it
        /// keeps the scan-time count after deletions in the dialog.
        /// </summary>
        public string IControlCounter
        {
            get { return _iControlCounter; }
            set
            {
                _iControlCounter = value;
                RaisePropertyChangedEvent("IControlCounter");
            }
        }

        /// <summary>
        /// User result text, built the same way from UserScanList and finished under the id "USER".
        /// </summary>
        public string IUserCounter
        {
            get { return _iUserCounter; }
            set
            {
                _iUserCounter = value;
                RaisePropertyChangedEvent("IUserCounter");
            }
        }


        /// <summary>
        /// Software result text, built from SoftwareScanList and finished under the id "SOFTWARE".
        /// </summary>
        public string ISoftWareCounter
        {
            get { return _iSoftWareCounter; }
            set
            {
                _iSoftWareCounter = value;
                RaisePropertyChangedEvent("ISoftWareCounter");
            }
        }

        /// <summary>
        /// Font result text, built from SystemFontScanList and finished under the id "FONT".
        /// </summary>
        public string IFontCounter
        {
            get { return _iFontCounter; }
            set
            {
                _iFontCounter = value;
                RaisePropertyChangedEvent("IFontCounter");
            }
        }




        /// <summary>
        /// Help file result text, built from HelpFileScanList and finished under the id "HELP".
        /// </summary>
        public string ISystemHelpFileScanCount
        {
            get { return _iSystemHelpFileScanCount; }
            set
            {
                _iSystemHelpFileScanCount = value;
                RaisePropertyChangedEvent("ISystemHelpFileScanCount");
            }
        }


        /// <summary>
        /// Shared-library result text, built from LibrariesScanList and finished under the id
        /// "SHAREDDLL".
        /// </summary>
        public string ISharedLibrariesScanCount
        {
            get { return _iSharedLibrariesScanCount; }
            set
            {
                _iSharedLibrariesScanCount = value;
                RaisePropertyChangedEvent("ISharedLibrariesScanCount");
            }
        }


        /// <summary>
        /// Startup result text, built from StartUpScanList and finished under the id "STARTUP".
        /// </summary>
        public string IStartUpScanCount
        {
            get { return _iStartUpScanCount; }
            set
            {
                _iStartUpScanCount = value;
                RaisePropertyChangedEvent("IStartUpScanCount");
            }
        }


        /// <summary>
        /// Installation result text, built from InstallationScanList and finished under the id
        /// "UNINSTALL".
        /// </summary>
        public string IInstallationScanCount
        {
            get { return _iInstallationScanCount; }
            set
            {
                _iInstallationScanCount = value;
                RaisePropertyChangedEvent("IInstallationScanCount");
            }
        }


        /// <summary>
        /// Virtual device result text, built from DeviciesScanList and finished under the id "VDM".
        /// </summary>
        public string IDeviceScanCount
        {
            get { return _iDeviceScanCount; }
            set
            {
                _iDeviceScanCount = value;
                RaisePropertyChangedEvent("IDeviceScanCount");
            }
        }


        /// <summary>
        /// History result text, built from HistoryScanList and finished under the id "HISTORY".
        /// </summary>
        public string IHistoryScanCount
        {
            get { return _iHistoryScanCount; }
            set
            {
                _iHistoryScanCount = value;
                RaisePropertyChangedEvent("IHistoryScanCount");
            }
        }


        /// <summary>
        /// Deep scan result text, built from DeepSystemScanScanList and finished under the id
        /// "DEEP".
        /// </summary>
        public string IDeepScanCount
        {
            get { return _iDeepScanCount; }
            set
            {
                _iDeepScanCount = value;
                RaisePropertyChangedEvent("IDeepScanCount");
            }
        }

        /// <summary>
        /// MRU result text, built from MRUScanList and finished under the id "MRU".
        /// </summary>
        public string IMRUScanCount
        {
            get { return _iMRUScanCount; }
            set
            {
                _iMRUScanCount = value;
                RaisePropertyChangedEvent("IMRUScanCount");
            }
        }



        private string _iSystemHelpFileScanCount;
        private string _iSharedLibrariesScanCount;
        private string _iStartUpScanCount; private string _iInstallationScanCount;
        private string _iDeviceScanCount;
        private string _iHistoryScanCount;
        private string _iDeepScanCount;
        private string _iMRUScanCount;
        private string _totalProblemFound;
        private string _scanFor;
        private List<ControlScanDetail> _listFiles;
        /// <summary>
        /// These start as empty strings, while the counter fields above them start null; a text
        /// binding shows either one as blank.
        /// </summary>
        private string _scanStatusPath = string.Empty;
        private string _iResultsCounter = string.Empty;
        private string _iControlCounter = string.Empty;
        private string _iUserCounter = string.Empty;
        private string _iSoftWareCounter = string.Empty;
        private string _iFontCounter = string.Empty;

        public string TotalProblemFound
        {
            get { return _totalProblemFound; }
            set
            {
                _totalProblemFound = value;
                RaisePropertyChangedEvent("TotalProblemFound");
            }
        }


        /// <summary>
        /// Key for the dialog's actions. FixModuleScanFunction and ModuleScanFunction switch on its
        /// upper-cased form, and RemoveModelItems receives that form, so each View_* text must
        /// upper-case to one of their case labels. For instance, "Scan Font" becomes "SCAN FONT".
        /// </summary>
        public string ScanFor
        {
            get { return _scanFor; }
            set
            {
                _scanFor = value;
                RaisePropertyChangedEvent("ScanFor");
            }
        }

        /// <summary>
        /// Reads and writes _listFiles, which is separate from controlScanList and from
        /// ModelPopScanList.
        /// </summary>
        public List<ControlScanDetail> ControlScanList
        {
            get { return _listFiles; }

            set
            {
                _listFiles = value;
                RaisePropertyChangedEvent("ControlScanList");
            }
        }




        public ICommand ControlScanDetailCommand
        {
            get { return new DelegateCommand(new Action(View_ControlScan), null); }
        }
        /// <summary>
        /// Opens the detail dialog for control entries. Every entry is pre-selected for deletion so
        /// the dialog opens fully checked, which matches the "Deselect" caption.
        /// </summary>
        private
 void View_ControlScan()
        {
            // ModelName and ScanFor are written before the dialog opens, so the dialog title and
            // the fix and toggle switches refer to this category.
            ModelName = "Control Scan";
            ScanFor = "Scan Control";
            // The count is taken when the dialog opens. It changes only when RemoveModelItems
            // rewrites it after a delete inside the dialog.
            IResultsCounter = "Problems Found : " + controlScanList.Count().ToString();
            controlScanList.ForEach(x => { x.IsDelete = true; });
            // The dialog gets a copy of the list. Entries are shared objects, so ticking one in
            // the dialog changes IsDelete on the category list too.
            ModelPopScanList = controlScanList.ToList();
            if (controlScanList.Count > 0)
            {
                // The control view resets the caption only when it opens the dialog, while the
                // other View_* methods reset it unconditionally. The visible effect is the same,
                // since no dialog opens for an empty list.
                this.FixEnable = this.SelectDeselectEnable = true;
                CapTionModelWindow = "Deselect";
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                // ShowDialog blocks until the dialog closes. The dialog binds to this view model,
                // so fixes made inside it update these same lists.
                detailsDialog.ShowDialog();

            }
            else
            {
                // With nothing to show, no dialog opens and only a message is shown.
                this.FixEnable = this.SelectDeselectEnable = false;
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "Control Scan");
            }
        }

        public ICommand UserScanDetailCommand
        {
            get { return new DelegateCommand(new Action(View_UserScan), null); }
        }
        private
 void View_UserScan()
        {

            ModelName = "User Scan";
            // "Scan User" upper-cases to the "SCAN USER" key used by the dialog's fix and toggle
            // switches.
            ScanFor = "Scan User";
            IResultsCounter = "Problems Found : " + UserScanList.ToList().Count().ToString();
            // The View_* methods below all work the same way: pre-select everything, reset the
            // caption to "Deselect", and open the dialog only when the category has entries.
            UserScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = UserScanList.ToList();
            // FixEnable and SelectDeselectEnable follow whether entries exist, and the next if
            // repeats the same test to choose between opening the dialog and showing the message.
            if (UserScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (UserScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "User Scan");
            }
        }

        public ICommand SoftwareScanDetailCommand
        {
            get { return new DelegateCommand(new Action(View_SoftwareScan), null); }
        }
        private
 void View_SoftwareScan()
        {

            ModelName = "System Software";
            // "Scan Main Software" upper-cases to "SCAN MAIN SOFTWARE", the key under which
            // RemoveModelItems writes the remaining rows back to SoftwareScanList.
            ScanFor = "Scan Main Software";
            // Example: 4 software entries give "Problems Found : 4". With none, the text reads
            // "Problems Found : 0", though no dialog opens to show it.
            IResultsCounter = "Problems Found : " + SoftwareScanList.ToList().Count().ToString();
            SoftwareScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = SoftwareScanList.ToList();

            if (SoftwareScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }
            if (SoftwareScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "System Software");
            }
        }


        public ICommand FontScanDetailCommand
        {
            get { return new DelegateCommand(new Action(View_SystemFontScan), null); }
        }
        private
 void View_SystemFontScan()
        {

            ModelName = "System Font";
            // "Scan Font" maps to the "SCAN FONT" cases, which read and replace
            // SystemFontScanList.
            ScanFor = "Scan Font";
            IResultsCounter = "Problems Found : " + SystemFontScanList.ToList().Count().ToString();
            SystemFontScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = SystemFontScanList.ToList();


            if (SystemFontScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (SystemFontScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "System Font");
            }
        }


        public ICommand HelpFileScanDetailCommand
        {
            get { return new DelegateCommand(new Action(View_HelpFileScan), null); }
        }
        private
 void View_HelpFileScan()
        {

            ModelName = "System Help Files";
            // "Scan Help File" maps to the "SCAN HELP FILE" cases, which read and replace
            // HelpFileScanList.
            ScanFor = "Scan Help File";
            IResultsCounter = "Problems Found : " + HelpFileScanList.ToList().Count().ToString();
            HelpFileScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = HelpFileScanList.ToList();


            if (HelpFileScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (HelpFileScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "System Help Files");
            }
        }

        public ICommand SystemLibrariesScanDetailCommand
        {
            get { return new DelegateCommand(new Action(View_SystemLibrareisScan), null); }
        }
        private
 void View_SystemLibrareisScan()
        {
            ModelName = "Shared Libraries";
            // This text must keep its exact spelling, because the switches in
            // FixModuleScanFunction, ModuleScanFunction and RemoveModelItems compare against "SCAN
            // LIBRAREIS FILE".
            ScanFor = "Scan Librareis File";
            IResultsCounter = "Problems Found : " + LibrariesScanList.ToList().Count().ToString();
            LibrariesScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = LibrariesScanList.ToList();


            if (LibrariesScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (LibrariesScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "Shared Libraries");
            }
        }

        public ICommand StartUpScanCommand
        {
            get { return new DelegateCommand(new Action(View_StartUpScan), null); }
        }
        private
 void View_StartUpScan()
        {

            ModelName = "Startup Entries";
            // "Scan Start Up" maps to the "SCAN START UP" cases, which read and replace
            // StartUpScanList.
            ScanFor = "Scan Start Up";
            IResultsCounter = "Problems Found : " + StartUpScanList.ToList().Count().ToString();
            StartUpScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = StartUpScanList.ToList();


            if (StartUpScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (StartUpScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "Startup Entries");
            }
        }

        public ICommand InstallationScanCommand
        {
            get { return new DelegateCommand(new Action(View_InstallationScan), null); }
        }
        private
 void View_InstallationScan()
        {
            ModelName = "Installation Entries";
            // "Scan Installation" maps to the "SCAN INSTALLATION" cases for InstallationScanList.
            ScanFor = "Scan Installation";
            IResultsCounter = "Problems Found : " + InstallationScanList.ToList().Count().ToString();
            InstallationScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = InstallationScanList.ToList();


            if (InstallationScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (InstallationScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "Installation Entries");
            }
        }
        public ICommand DeviceScanCommand
        {
            get { return new DelegateCommand(new Action(View_DeviceScan), null); }
        }
        private
 void View_DeviceScan()
        {

            ModelName = "Virtual Devices";
            // "Scan Device" maps to the "SCAN DEVICE" cases for DeviciesScanList.
            ScanFor = "Scan Device";
            IResultsCounter = "Problems Found : " + DeviciesScanList.ToList().Count().ToString();
            DeviciesScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = DeviciesScanList.ToList();


            if (DeviciesScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (DeviciesScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "Virtual Devices");
            }
        }
        public ICommand HistoryScanCommand
        {
            get { return new DelegateCommand(new Action(View_HistoryScan), null); }
        }
        private
 void View_HistoryScan()
        {

            // The name uses an XML entity. The message box title further down uses a plain "&".
            ModelName = "History &amp; Start Menu";
            // "Scan History" maps to the "SCAN HISTORY" cases for HistoryScanList.
            ScanFor = "Scan History";
            IResultsCounter = "Problems Found : " + HistoryScanList.ToList().Count().ToString();
            HistoryScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = HistoryScanList.ToList();


            if (HistoryScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (HistoryScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "History & Start Menu");
            }
        }
        public ICommand DeepScanCommand
        {
            get { return new DelegateCommand(new Action(View_DeepScan), null); }
        }
        private
 void View_DeepScan()
        {

            ModelName = "Deep System Scan";
            // "Scan Deep System" maps to the "SCAN DEEP SYSTEM" cases for DeepSystemScanScanList.
            ScanFor = "Scan Deep System";
            IResultsCounter = "Problems Found : " + DeepSystemScanScanList.ToList().Count().ToString();
            DeepSystemScanScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = DeepSystemScanScanList.ToList();


            if (DeepSystemScanScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (DeepSystemScanScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "Deep System Scan");
            }
        }
        public ICommand MRUScanCommand
        {
            get { return new DelegateCommand(new Action(View_MRUScan), null); }
        }
        private
 void View_MRUScan()
        {

            ModelName = "MRU List";
            // "Scan MRU" maps to the "SCAN MRU" cases for MRUScanList.
            ScanFor = "Scan MRU";
            IResultsCounter = "Problems Found : " + MRUScanList.ToList().Count().ToString();
            MRUScanList.ForEach(x => { x.IsDelete = true; });
            CapTionModelWindow = "Deselect";
            ModelPopScanList = MRUScanList.ToList();


            if (MRUScanList.Count > 0)
            {
                this.FixEnable = this.SelectDeselectEnable = true;
            }
            else
            {
                this.FixEnable = this.SelectDeselectEnable = false;
            }

            if (MRUScanList.Count > 0)
            {
                RegistryScanDetailsDialogView detailsDialog = new RegistryScanDetailsDialogView();
                detailsDialog.DataContext = this;
                detailsDialog.ShowDialog();
            }
            else
            {
                MetroMessageBox.Show("All Problems have been fixed.", LoggingType.Debug, "MRU List");
            }

        }

        public ICommand FixModelPopScanCommand
        {
            get { return new DelegateCommand(new Action(FixModuleScanFunction), null); }
        }
        /// <summary>
        /// Fixes the entries selected in the open detail dialog. ScanFor picks the category. Fix,
        /// toggle and close stay disabled while deletion runs, then are enabled again according to
        /// what is left.
        /// </summary>
        private
 void FixModuleScanFunction()
        {
            // Fix, toggle and Close are all disabled first. Each case below ends by enabling Close
            // again, and Fix and the toggle come back only while rows remain or when nothing was
            // ticked.
            this.FixEnable = false;
            this.SelectDeselectEnable = false;
            this.CloseEnable = false;

            // If ScanFor upper-cases to none of these keys, no case runs: nothing is deleted and
            // all three buttons stay disabled.
            switch (ScanFor.ToUpper())
            {
                case "SCAN MRU":
                    #region
                    // Where is lazy but keeps the list instance it was built on. After
                    // RemoveModelItems puts a new list into ModelPopScanList, Count() still counts
                    // the selected items of the old list. For example, 3 of 5 ticked shows "3
                    // problems have been fixed", whether or not each delete succeeded.
                    IEnumerable<ControlScanDetail> scanMruResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanMruResult.Count() > 0)
                    {
                        // RemoveModelItems gets a copy of the dialog rows plus the upper-cased
                        // key. It deletes the ticked rows, puts the unticked ones into both the
                        // category list and ModelPopScanList, and enables all three buttons before
                        // the checks below narrow them.
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        // The wording is singular for exactly one row: 1 ticked row gives "1
                        // problem has been fixed", and 4 give "4 problems have been fixed".
                        if (scanMruResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanMruResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanMruResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        // ModelPopScanList now holds only the unticked entries. When none remain,
                        // Fix and the toggle stay disabled and only Close is enabled.
                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        // Nothing was ticked, so no delete runs and all three buttons are enabled
                        // again, letting the user tick rows and try once more.
                        MetroMessageBox.Show("Select at least one Record ", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN DEEP SYSTEM":
                    #region
                    // The deep-system rows come from ModelPopScanList, which View_DeepScan or the
                    // toggle filled from DeepSystemScanScanList. RemoveModelItems replaces that
                    // list with the unticked rows.
                    IEnumerable<ControlScanDetail> scanDeepSystemResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanDeepSystemResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanDeepSystemResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanDeepSystemResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanDeepSystemResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Select at least one Record ", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN HISTORY":
                    #region
                    // History follows the same sequence as the MRU case, and RemoveModelItems
                    // writes the unticked rows back to HistoryScanList.
                    IEnumerable<ControlScanDetail> scanHistoryResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanHistoryResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanHistoryResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanHistoryResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanHistoryResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        // This empty-selection message starts with "Please", unlike the MRU and
                        // deep-system cases; the button state afterwards is the same.
                        MetroMessageBox.Show("Please select at least one Record ", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN DEVICE":
                    #region
                    // Virtual device case: the ticked rows are deleted and DeviciesScanList
                    // becomes the unticked remainder.
                    IEnumerable<ControlScanDetail> scanDeviceResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanDeviceResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanDeviceResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanDeviceResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanDeviceResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN INSTALLATION":
                    #region
                    // Installation case: the ticked rows are deleted and InstallationScanList
                    // becomes the unticked remainder.
                    IEnumerable<ControlScanDetail> scanInstallationResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanInstallationResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanInstallationResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanInstallationResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanInstallationResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN START UP":
                    #region
                    // Startup case: the ticked rows are deleted and StartUpScanList becomes the
                    // unticked remainder.
                    IEnumerable<ControlScanDetail> scanStartUpResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanStartUpResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanStartUpResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanStartUpResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanStartUpResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN HELP FILE":
                    #region
                    // Help file case: the ticked rows are deleted and HelpFileScanList becomes the
                    // unticked remainder.
                    IEnumerable<ControlScanDetail> scanHelpFileResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanHelpFileResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanHelpFileResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanHelpFileResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanHelpFileResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN LIBRAREIS FILE":
                    #region
                    // Shared-library case, reached only through the "SCAN LIBRAREIS FILE" key that
                    // View_SystemLibrareisScan sets.
                    IEnumerable<ControlScanDetail> scanSharedDllResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanSharedDllResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanSharedDllResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanSharedDllResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanSharedDllResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN FONT":
                    #region
                    // Font case: the ticked rows are deleted and SystemFontScanList becomes the
                    // unticked remainder.
                    IEnumerable<ControlScanDetail> scanFontResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanFontResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanFontResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanFontResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanFontResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN MAIN SOFTWARE":
                    #region
                    // Software case: the ticked rows are deleted and SoftwareScanList becomes the
                    // unticked remainder.
                    IEnumerable<ControlScanDetail> scanMainSoftwareResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanMainSoftwareResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanMainSoftwareResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanMainSoftwareResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanMainSoftwareResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN USER":
                    #region
                    // User case: the ticked rows are deleted and UserScanList becomes the unticked
                    // remainder.
                    IEnumerable<ControlScanDetail> scanUserResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanUserResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanUserResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanUserResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanUserResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

                case "SCAN CONTROL":
                    #region
                    // Control case: the ticked rows are deleted and controlScanList becomes the
                    // unticked remainder.
                    IEnumerable<ControlScanDetail> scanControlResult = ModelPopScanList.Where(ele => ele.IsDelete);
                    if (scanControlResult.Count() > 0)
                    {
                        RemoveModelItems(ModelPopScanList.ToList(), ScanFor.ToUpper());
                        if (scanControlResult.Count() == 1)
                        {
                            MetroMessageBox.Show(scanControlResult.Count().ToString() + " problem has been fixed", LoggingType.Debug, "Registry Cleaner");
                        }
                        else
                        {
                            MetroMessageBox.Show(scanControlResult.Count().ToString() + " problems have been fixed", LoggingType.Debug, "Registry Cleaner");
                        }

                        if (ModelPopScanList.Count > 0)
                        {
                            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                        }
                        else
                        {
                            this.FixEnable = this.SelectDeselectEnable = false; this.CloseEnable = true;
                        }

                    }
                    else
                    {
                        MetroMessageBox.Show("Please select at least one Record", LoggingType.Debug, "Registry Cleaner");
                        this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
                    }
                    #endregion
                    break;

            }

        }

        /// <summary>
        /// Applies the toggle to one entry. While the caption reads "Deselect", the entry is
        /// unticked; otherwise it is ticked.
        /// </summary>
        private
 void CheckState(ControlScanDetail obj)
        {
            // ToUpper makes the test case-insensitive, so any casing of "deselect" unticks.
            if (CapTionModelWindow.ToUpper() == "DESELECT")
            {
                obj.IsDelete = false;
            }
            else
            {
                obj.IsDelete = true;
            }

        }



        public ICommand DelectModelPopScanCommand
        {
            get { return new DelegateCommand(new Action(ModuleScanFunction), null); }
        }
        /// <summary>
        /// Select/deselect-all toggle for the open dialog. It updates IsDelete on the category
        /// list, rebinds the dialog to a fresh copy so the checkboxes refresh, then flips the
        /// caption.
        /// </summary>
        private
 void ModuleScanFunction()
        {
            // A ScanFor that matches no key leaves the rows, the dialog binding and the caption
            // unchanged.
            switch (ScanFor.ToUpper())
            {
                case "SCAN MRU":
                    #region
                    // The Count guard only skips an empty ForEach; the dialog is rebound and the
                    // caption flipped either way.
                    if (MRUScanList.Count > 0)
                    {
                        // CheckState reads the caption, so all rows move the same way. With
                        // "Deselect" each one is unticked, and with "Select All" each one is
                        // ticked, whatever it held before.
                        MRUScanList.ForEach(X => CheckState(X));
                    }

                    // Assigning a new copy raises PropertyChanged for ModelPopScanList, which
                    // makes the dialog rebuild its rows with the new IsDelete values.
                    ModelPopScanList = MRUScanList.ToList();

                    // The caption is flipped after the entries are updated, because CheckState
                    // reads the old caption to decide which way to go.
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN DEEP SYSTEM":
                    #region
                    if (DeepSystemScanScanList.Count > 0)
                    {
                        // The caption field is shared by all categories, but the View_* methods
                        // reset it to "Deselect" when a dialog opens, so the first toggle after
                        // opening unticks.
                        DeepSystemScanScanList.ForEach(X => CheckState(X));
                    }

                    ModelPopScanList = DeepSystemScanScanList.ToList();

                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN HISTORY":
                    #region
                    if (HistoryScanList.Count > 0)
                    {
                        HistoryScanList.ForEach(X => CheckState(X));
                    }

                    ModelPopScanList = HistoryScanList.ToList();

                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN DEVICE":
                    #region
                    if (DeviciesScanList.Count > 0)
                    {
                        DeviciesScanList.ForEach(X => CheckState(X));
                    }

                    ModelPopScanList = DeviciesScanList.ToList();

                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN INSTALLATION":
                    #region
                    if (InstallationScanList.Count > 0)
                    {
                        InstallationScanList.ForEach(X => CheckState(X));
                    }
                    // The category list, not ModelPopScanList, is toggled and copied. After
                    // View_InstallationScan or RemoveModelItems the two hold the same row objects,
                    // so the result is the same.
                    ModelPopScanList = InstallationScanList.ToList();
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN START UP":
                    #region
                    if (StartUpScanList.Count > 0)
                    {
                        StartUpScanList.ForEach(X => CheckState(X));
                    }
                    ModelPopScanList = StartUpScanList.ToList();
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN HELP FILE":
                    #region
                    if (HelpFileScanList.Count > 0)
                    {
                        HelpFileScanList.ForEach(X => CheckState(X));
                    }

                    ModelPopScanList = HelpFileScanList.ToList();
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN LIBRAREIS FILE":
                    #region
                    // Reached only with ScanFor "Scan Librareis File", which
                    // View_SystemLibrareisScan sets.
                    if (LibrariesScanList.Count > 0)
                    {
                        LibrariesScanList.ForEach(X => CheckState(X));
                    }

                    ModelPopScanList = LibrariesScanList.ToList();
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN FONT":
                    #region
                    if (SystemFontScanList.Count > 0)
                    {
                        SystemFontScanList.ForEach(X => CheckState(X));
                    }

                    ModelPopScanList = SystemFontScanList.ToList();
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }


                    #endregion
                    break;

                case "SCAN MAIN SOFTWARE":
                    #region
                    if (SoftwareScanList.Count > 0)
                    {
                        SoftwareScanList.ForEach(X => CheckState(X));
                    }
                    ModelPopScanList = SoftwareScanList.ToList();
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN USER":
                    #region
                    if (UserScanList.Count > 0)
                    {
                        UserScanList.ForEach(X => CheckState(X));
                    }
                    ModelPopScanList = UserScanList.ToList();
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }
                    #endregion
                    break;

                case "SCAN CONTROL":
                    #region
                    if (controlScanList.Count > 0)
                    {
                        controlScanList.ForEach(X => CheckState(X));
                    }
                    // After RemoveModelItems, controlScanList and ModelPopScanList are the same
                    // object, so the copy made here separates them again.
                    ModelPopScanList = controlScanList.ToList();
                    if (CapTionModelWindow.ToUpper() == "DESELECT")
                    {
                        CapTionModelWindow = "Select All";
                    }
                    else
                    {
                        CapTionModelWindow = "Deselect";
                    }

                    #endregion
                    break;
            }

        }

        #endregion

        #region individual software scan process

        #region Software Scan

        public ICommand SoftwareScanCommand
        {
            get { return new DelegateCommand(new Action(SoftwareScanFunction), null); }
        }


        /// <summary>
        /// Scans only the system-software category. It replaces the software list and starts
        /// cRegScan's own asynchronous scan instead of the BackgroundWorker used by
        /// AllScanFunction.
        /// </summary>
        private
 void SoftwareScanFunction()
        {
            // clear previous  Software scan list
            SetupScan();
            // Assigning a new list makes sure no entries from an earlier scan are counted again.
            SoftwareScanList = new List<ControlScanDetail>();
            // set to do  Software scan
            _RegScan.ScanFile = true;
            // AsyncScan is used here instead of StartScan inside a BackgroundWorker, so
            // _RegScanBackgroundWorker is not replaced for this scan, and the Scan Now and Stop
            // controls are left as they were.
            _RegScan.AsyncScan();
            // The software spinner is switched on after the scan call returns;
            // RegScan_SubScanComplete switches it off under the id "SOFTWARE".
            ProcessSoftScanDetail = true;
        }

        #endregion

        #region ALL Scan

        public ICommand AllScanCommand
        {
            get { return new DelegateCommand(new Action(AllScanFunction), null); }
        }
        /// <summary>
        /// Starts a scan of the selected categories on a BackgroundWorker. With nothing selected,
        /// no scan starts and only a message is shown.
        /// </summary>
        private
 void AllScanFunction()
        {

            // Any one of the twelve choices is enough. For example, with only PMRU true the worker
            // still starts, and DoWork switches on only ScanMru.
            if ((PControl == true) || (PUser == true) || (PSystem == true) || (PFonts == true) || (Pstartup == true) || (Pinstall == true) || (Pvirtualdevice == true) || (Pdeep == true) || (Phistory == true) || (PHelp == true) || (PLibrary == true) || (PMRU == true))
            {
                #region
                // Controls are switched before the worker starts, so Scan Now cannot be pressed
                // again while a scan is running.
                EnableDisableCust = false;
                FixAllVisibility = false;
                ScanNowEnable = false;
                ScanNowVisibility = false;
                ScanStopEnable = true;
                ScanStopVisibility = true;

                // A new worker is created for each scan. StopScanFunction cancels and waits on
                // whichever worker this field holds at the time.
                _RegScanBackgroundWorker = new BackgroundWorker();
                // Handlers are attached to the new worker before RunWorkerAsync, so DoWork is in
                // place when the worker starts.
                _RegScanBackgroundWorker.DoWork += _RegScanBackgroundWorker_DoWork;
                _RegScanBackgroundWorker.RunWorkerCompleted += _RegScanBackgroundWorker_RunWorkerCompleted;
                // RunWorkerAsync returns at once; the scan itself runs in
                // _RegScanBackgroundWorker_DoWork.
                _RegScanBackgroundWorker.RunWorkerAsync();

                // This is written right after RunWorkerAsync returns, and SetupScan, running
                // inside DoWork, also writes a status text of its own.
                ScanStatusPath = "Being Scanned : ";

                #endregion
            }
            else
            {
                MetroMessageBox.Show("Please Select at least One Option to Continue", LoggingType.Debug, "Registry Cleaner");
            }
        }

        /// <summary>
        /// The scan worker. AllScanFunction replaces it for each scan and StopScanFunction uses it
        /// directly; it is null until the first full scan.
        /// </summary>
        BackgroundWorker _RegScanBackgroundWorker;
        /// <summary>
        /// Left empty, because the end-of-scan screen state is set by RegScan_ScanComplete, which
        /// the scanner raises, not by this worker event.
        /// </summary>
        void _RegScanBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the worker thread. It builds a fresh scanner, empties all twelve category lists
        /// and copies the user's choices onto the scanner before StartScan.
        /// </summary>
        void _RegScanBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            #region

            // SetupScan runs first, so the new scanner exists and its handlers are attached before
            // any Scan* switch is set or StartScan is called.
            SetupScan();
            IsResetPending = false;

            // Every list is replaced rather than cleared, so a list still held by an open dialog
            // or by ModelPopScanList is left untouched.
            controlScanList = new List<ControlScanDetail>();
            UserScanList = new List<ControlScanDetail>();
            SoftwareScanList = new List<ControlScanDetail>();
            SystemFontScanList = new List<ControlScanDetail>();
            HelpFileScanList = new List<ControlScanDetail>();
            LibrariesScanList = new List<ControlScanDetail>();
            StartUpScanList = new List<ControlScanDetail>();
            InstallationScanList = new List<ControlScanDetail>();
            DeviciesScanList = new List<ControlScanDetail>();
            HistoryScanList = new List<ControlScanDetail>();
            DeepSystemScanScanList = new List<ControlScanDetail>();
            MRUScanList = new List<ControlScanDetail>();

            // PSystem switches on ScanFile, and Pinstall switches on ScanUninstallStrings.
            _RegScan.ScanControl = PControl;
            _RegScan.ScanUser = PUser;
            _RegScan.ScanFile = PSystem;
            _RegScan.ScanFont = PFonts;
            _RegScan.ScanHelp = PHelp;
            _RegScan.ScanSharedDll = PLibrary;
            _RegScan.ScanStartupEntries = Pstartup;
            _RegScan.ScanUninstallStrings = Pinstall;
            _RegScan.ScanVDM = Pvirtualdevice;
            _RegScan.ScanHistory = Phistory;
            _RegScan.ScanDeep = Pdeep;
            _RegScan.ScanMru = PMRU;
            // StartScan runs inside DoWork, so IsBusy stays true while it runs. StopScanFunction
            // depends on that to know when to stop waiting.
            _RegScan.StartScan();

            #endregion

        }

        /// <summary>
        /// Prepares a scan: clears panels, creates a new cRegScan, attaches every callback and
        /// zeroes the progress range and segment counter.
        /// </summary>
        private void SetupScan()
        {
            #region

            // Panels, Fix All, Share and both path lines are cleared before the new scanner can
            // report anything.
            ResetAllVisibility();
            // The back button, Share and the extended area stay closed for the length of the scan.
            BackVisibility = ShareVisibility = IsExtended = false;
            ScanStatusPath = "Being Scanned :";
            ScanFixMessage = "Analyzing...";
            // A new scanner is created each time, so handlers are never attached twice to the same
            // instance. The earlier scanner keeps its own handlers.
            _RegScan = new cRegScan();     
            // Ten scanner events are wired to the RegScan_* handlers. Because the scanner object
            // is new, each handler is attached exactly once to it.
            _RegScan.CurrentPath += RegScan_CurrentPath;
            _RegScan.KeyCount += RegScan_KeyCount;
            _RegScan.LabelChange += RegScan_LabelChange;
            _RegScan.MatchItem += RegScan_MatchItem;
            _RegScan.ProcessChange += RegScan_ProcessChange;
            _RegScan.ProcessCompleted += RegScan_ProcessCompleted;
            _RegScan.ScanComplete += RegScan_ScanComplete;
            _RegScan.SubScanComplete += RegScan_SubScanComplete;
            _RegScan.ScanCount += RegScan_ScanCount;
            _RegScan.StatusChange += RegScan_StatusChange;
          
            // The range starts at zero, and MaximumProgress stays 0 until the scanner calls
            // RegScan_ScanCount.
            MinimumProgress = 0;
            CurrentProgress = 0;
            MaximumProgress = 0;
            // The segment counter is static and drives CurrentProgress, so it must be zeroed here
            // or the bar would continue from the previous scan.
            _iSegmentCounter = 0;

            #endregion
        }

        /// <summary>
        /// Hides the spinner, result text and detail button for all twelve categories, plus Fix All
        /// and Share, and clears the path and status lines.
        /// </summary>
        private void ResetAllVisibility()
        {
            ProcessConrolScan = false;
            DetailConrolScan = false;
            BtnContolScanDetail = false;
            ProcessUserScan = false;
            DetailUserScan = false;
            BtnUserScanDetail = false;
            ProcessFontScanDetail = false;
            DetailFontScanDetail = false;
            BtnFontScanDetail = false;
            ProcessHelpFileScanDetail = false;
            DetailHelpFileScanDetail = false;
            BtnHelpFileScanDetail = false;
            ProcessLibrarieScanDetail = false;
            DetailLibrariesScanDetail = false;
            BtnLibrariesScanDetail = false;
            ProcessStartUpScanDetail = false;
            DetailStartUpScanDetail = false;
            BtnStartUpScanDetail = false;
            ProcessInstallationDetail = false;
            DetailInstallationScanDetail = false;
            BtnInstallationScanDetail = false;
            ProcessDeviceScanDetail = false;
            DetailDeviceScanDetail = false;
            BtnStartDeviceDetail = false;
            ProcessHistoryScanDetail = false;
            DetailHistoryScanDetail = false;
            BtnHistoryScanDetail = false;
            ProcessDeepScanDetail = false;
            DetailDeepScanDetail = false;
            BtnDeepScanDetail = false;
            ProcessMRUScanDetail = false;
            DetailMRUScanDetail = false;
            BtnMRUScanDetail = false;
            ProcessSoftScanDetail = false;
            DetailSoftwareScanDetail = false;
            BtnSoftwareScanScanDetail = false;
            // Fix All and Share are hidden together with the panels, so neither can act on results
            // from the previous scan while the screen is reset.
            FixAllVisibility = false;
            ShareVisibility = false;
            // SPath and ScanStatusPath are emptied together, and callers such as SetupScan and
            // StopScanFunction then write their own status text.
            SPath = ScanStatusPath = string.Empty;
            ScanFixMessage = "Analyzing...";
        }

        #endregion

        #region Stop Scan

        public ICommand StopScanCommand
        {
            get { return new DelegateCommand(new Action(StopScanFunction), null); }
        }
        /// <summary>
        /// Stops a running scan. Cancellation is requested and the UI thread waits until the worker
        /// finishes, then the idle controls are restored.
        /// </summary>
        private
 void StopScanFunction()
        {
            // Every category panel is hidden straight away, before the worker has stopped.
            ResetAllVisibility();
            // This is set before cancelling, so scanner callbacks that are still arriving stop
            // updating the path and panels.
            ScanStopped = true;
            ScanStopEnable = false;
            SPath = string.Empty;
            ScanStatusPath = "Process is aborting please wait ...";
            // Scan Now and the category panel stay disabled while the stop waits, so no new scan
            // can start until the old worker ends.
            EnableDisableCust = ScanNowEnable = ScanNowVisibility = false;
            // Support for cancellation is turned on only here, just before CancelAsync.
            // CancelAsync only sets CancellationPending, and RegScan_ScanComplete checks that
            // flag.
            _RegScanBackgroundWorker.WorkerSupportsCancellation = true;
            _RegScanBackgroundWorker.CancelAsync();

            // DoEvents keeps the message loop running during the busy-wait, so the window still
            // repaints and handles events until IsBusy becomes false.
            while (_RegScanBackgroundWorker.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }



            // Reached only after IsBusy turns false, so this status replaces the abort message
            // once the worker has ended.
            ScanStatusPath = "Analyze process aborted";


            this.ShareVisibility = false;
            // The idle controls return: panel enabled, Stop hidden and Scan Now shown. Share stays
            // hidden, so a stopped scan offers nothing to share.
            this.EnableDisableCust = true;
            ScanStopped = ScanStopVisibility = false;
            ScanNowEnable = ScanNowVisibility = true;
        }
        #endregion
        #endregion

        #region Fix Registry

        /// <summary>
        /// Worker body for Fix All. It disables scanning and the category panel, then calls
        /// FakeFixRegistry with all twelve category choices. Any exception is swallowed, and
        /// RunWorkerCompleted still runs.
        /// </summary>
        private
 void FixFakeBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // DoWork runs on a thread-pool thread, so these bound properties are written from
                // that thread rather than from the UI thread.
                EnableDisableCust = false;
                ScanNowEnable = false;
                FixAllEnable = IsExtended = false;

                // The twelve choices are passed by position in this order: control, user, system,
                // fonts, startup, install, virtual device, deep, history, help, library, MRU. The
                // order differs from the order in which the P* properties are declared, so each
                // argument must stay in its position.
                _RegScan.FakeFixRegistry(PControl, PUser, PSystem, PFonts, Pstartup, Pinstall, Pvirtualdevice, Pdeep, Phistory, PHelp, PLibrary, PMRU);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs after the fix worker ends. It restores Scan Now and the category panel, hides Fix
        /// All and posts the fixed message. A failure in posting is ignored.
        /// </summary>
        private void FixFakeBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region
            try
            {
                // The path is cleared and the status announces completion whether or not
                // FakeFixRegistry threw, since DoWork swallowed any exception.
                SPath = string.Empty;
                ScanStatusPath = "Optimization process completed...";                
                // Fix All is hidden and re-enabled together, so it reappears usable only when a
                // later scan shows it.
                EnableDisableCust = true; ScanNowEnable = true; FixAllVisibility = false; FixAllEnable = true;
            }
            catch (Exception)
            {

            }

            #endregion

            try
            {
                // This replaces the scan's share text, so Share afterwards offers this message
                // instead of the scan result.
                RegisteryCleanerResultShare = "Your PC is now fixed. \n Enjoy a strong registry on your PC.";
                // Posted with 2 as the first argument, where the scan result uses 1.
                GlobalVariables.PostUserActionResult(2, RegisteryCleanerResultShare, "Get  PC Optimizer today!", "Registry Cleaner");
            }
            catch { }
        }

        public ICommand FixAllScanCommand
        {
            get { return new DelegateCommand(new Action(btnFixAll_Click), null); }
        }
        /// <summary>
        /// Fix All. FakeFixRegistry runs on the worker while, on this thread, every collected entry
        /// is ticked and RemoveItems deletes them. Both run at the same time.
        /// </summary>
        private
 void btnFixAll_Click()
        {

            // The status changes on the UI thread before the worker starts.
            ScanStatusPath = "Currently Optimizing : ";
            ScanFixMessage = "Optimizing...";
            // If starting the worker throws, the catch swallows it and the status stays on the
            // optimizing text.
            try
            {
                _oFixAsyncBackgroundWorker = new BackgroundWorker();
                _oFixAsyncBackgroundWorker.DoWork += FixFakeBackgroundWorker_DoWork;
                _oFixAsyncBackgroundWorker.RunWorkerCompleted += FixFakeBackgroundWorker_RunWorkerCompleted;
                _oFixAsyncBackgroundWorker.WorkerSupportsCancellation = true;
                _oFixAsyncBackgroundWorker.RunWorkerAsync();


                // Everything is ticked first, so the RemoveItems pre-check finds a checked entry
                // and the delete loop handles every entry in _Results.
                foreach (ScanData cScanData in _Results)
                {
                    cScanData.Check = true;
                }

                // RemoveItems works on _Results only. The per-category lists and their counters
                // keep their entries, so a detail dialog opened afterwards still lists them.
                RemoveItems();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Deletes every ticked entry in _Results from the registry by result type. The first loop
        /// stops at the first checked entry and skips all deletion when none is checked or
        /// IsResetPending is set. Errors are swallowed.
        /// </summary>
        private
 void RemoveItems()
        {
            try
            {
                #region
                // bCheck records whether any entry is checked. bRemoved holds the outcome of the
                // latest delete and iRemoved the number of attempts.
                bool bCheck = false;
                bool bRemoved = false;
                int iRemoved = 0;

                foreach (ScanData cScanData in _Results)
                {
                    // A pending reset ends the search before a checked entry is found, leaving
                    // bCheck false so no deletion runs.
                    if (IsResetPending == true)
                        break;
                    if (cScanData.Check == true)
                    {
                        bCheck = true;
                        break;
                    }
                }

                if (bCheck == true)
                {
                    // One cLightning instance serves every delete in this pass.
                    cLightning cLight = new cLightning();

                    foreach (ScanData cScanData in _Results)
                    {
                        if (cScanData.Check == true)
                        {
                            // Id is an int, so each RESULT_TYPE is cast for the case labels. An
                            // entry whose Id matches none of them is checked but left untouched.
                            switch (cScanData.Id)
                            {
                                // These result types name a single value under the key, and the
                                // key itself stays.
                                case (int)RESULT_TYPE.BadHelpFiles:
                                case (int)RESULT_TYPE.BrokenDeviceDrivers:
                                case (int)RESULT_TYPE.BrokenInstallLocations:
                                case (int)RESULT_TYPE.BrokenSharedDLL:
                                case (int)RESULT_TYPE.BrokenSoftware:
                                case (int)RESULT_TYPE.BrokenStartupLocations:
                                case (int)RESULT_TYPE.ContextMenuEntries:
                                case (int)RESULT_TYPE.DeepScan:
                                case (int)RESULT_TYPE.DeviceUpperLowerFilters:
                                case (int)RESULT_TYPE.DocumentTypeEntries:
                                case (int)RESULT_TYPE.IncorrectUninstallEntries:
                                case (int)RESULT_TYPE.InvalidBHO:
                                case (int)RESULT_TYPE.InvalidMRUList:
                                case (int)RESULT_TYPE.MissingFonts:
                                case (int)RESULT_TYPE.MissingSoftware:
                                case (int)RESULT_TYPE.MissingSoundEvent:
                                case (int)RESULT_TYPE.MissingType:
                                case (int)RESULT_TYPE.SoftwareClassPaths:
                                case (int)RESULT_TYPE.ToolbarEntries:
                                case (int)RESULT_TYPE.UnwantedStartups:
                                case (int)RESULT_TYPE.UserAssistEntries:
                                    
                                    {
                                        // The scanner reports a key's unnamed value as "Default";
                                        // it is mapped to "" before DeleteValue so the key's
                                        // unnamed value is targeted. The rewrite changes the
                                        // ScanData entry itself.
                                        if (cScanData.Value == "Default")
                                        {
                                            cScanData.Value = "";
                                        }
                                        bRemoved = cLight.DeleteValue(cScanData.Root, cScanData.Key, cScanData.Value);

                                        // When deletion fails, the key's ownership and permissions
                                        // are taken over with child inheritance, and the same
                                        // delete is tried once more.
                                        if (bRemoved == false)
                                        {
                                            ModSecVal(cScanData.Root, cScanData.Key, cSecurity.eInheritenceFlags.Child_Inherit_Level);
                                            bRemoved = cLight.DeleteValue(cScanData.Root, cScanData.Key, cScanData.Value);
                                        }

                                        // iRemoved counts attempts, not successes. It goes up even
                                        // when the retry also fails.
                                        iRemoved++;
                                        break;
                                    }
                                case (int)RESULT_TYPE.MissingNSIEntries:
                                case (int)RESULT_TYPE.OldFonts:
                                    {
                                        // These types delete the whole key, also on the retry after
                                        // taking ownership.
                                        bRemoved = cLight.DeleteKey(cScanData.Root, cScanData.Key);

                                        if (bRemoved == false)
                                        {
                                            // The retry for key deletes grants permissions with
                                            // Container_Inherit, where the value deletes above use
                                            // Child_Inherit_Level.
                                            ModSecVal(cScanData.Root, cScanData.Key, cSecurity.eInheritenceFlags.Container_Inherit);
                                            bRemoved = cLight.DeleteKey(cScanData.Root, cScanData.Key);
                                        }

                                        iRemoved++;
                                        break;
                                    }
                                case (int)RESULT_TYPE.VirtualDevicesCleanup:
                                    {
                                        // No ownership retry is made for virtual devices; the
                                        // value delete is tried once before the rewrite below.
                                        bRemoved = cLight.DeleteValue(cScanData.Root, cScanData.Key, cScanData.Value);
                                        // For virtual devices the value is removed and "VDD" is
                                        // written back as an empty multi-string.
                                        cLight.WriteMulti(cScanData.Root, cScanData.Key, "VDD", "");

                                        iRemoved++;
                                        break;
                                    }

                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Deletes the ticked entries of one category and replaces that category's list with the
        /// unticked ones. Unticked entries are the only ones kept, so a ticked entry whose delete
        /// fails is still dropped from the list.
        /// </summary>
        private
 void RemoveModelItems(List<ControlScanDetail> obj, string ModelPopName)
        {
            #region
            // Rows left unticked. After the deletes they become the new category list and the
            // dialog's rows.
            List<ControlScanDetail> uncheckedItems = new List<ControlScanDetail>();

            // Ticked rows are turned into ScanData so they can go through the same delete switch
            // as RemoveItems.
            List<ScanData> selectDataList = new List<ScanData>();

            ScanData selectDataObj = null;

            try
            {

                #region bind selected data to Selected Data list, the unticked entries to uncheckedItems
                // Each row goes to exactly one of the two lists, decided by IsDelete.
                foreach (ControlScanDetail controlScanDetail in obj)
                {

                    if (controlScanDetail.IsDelete)
                    {
                        // Root holds the enum name text produced by ROOT_KEY.ToString() in
                        // RegScan_MatchItem. Enum.Parse throws on any other text, and the catch
                        // below then skips all remaining deletions.
                        selectDataObj = new ScanData((cLightning.ROOT_KEY)System.Enum.Parse(typeof(cLightning.ROOT_KEY), controlScanDetail.Root), controlScanDetail.Key, controlScanDetail.Value, controlScanDetail.Data, string.Empty, string.Empty, 0, (int)controlScanDetail.id);
                        // Check is set so the pre-check and the delete loop below treat the entry
                        // as selected.
                        selectDataObj.Check = true;
                        selectDataList.Add(selectDataObj);
                    }
                    else
                    {
                        // only add unticked items to uncheckedItems list
                        uncheckedItems.Add(controlScanDetail);
                    }
                }
                #endregion


                #region Pocess security scan result items


                // Only the entries ticked in the dialog are deleted here; the _Results field, the
                // Fix All data, is left untouched.
                ObservableCollection<ScanData> selectedResults = new ObservableCollection<ScanData>(selectDataList);

                bool bCheck = false;
                bool bRemoved = false;
                int iRemoved = 0;

                foreach (ScanData cScanData in selectedResults)
                {
                    // The pre-check stops at the first checked entry. Every entry built above has
                    // Check set to true, so it passes whenever anything was ticked and
                    // IsResetPending is false.
                    if (IsResetPending == true)
                        break;
                    if (cScanData.Check == true)
                    {
                        bCheck = true;
                        break;
                    }
                }

                if (bCheck == true)
                {
                    // One cLightning instance serves every delete in this pass, as in RemoveItems.
                    cLightning cLight = new cLightning();

                    foreach (ScanData cScanData in selectedResults)
                    {
                        if (cScanData.Check == true)
                        {
                            // This is the same dispatch by result type as in RemoveItems: value
                            // deletes, whole-key deletes, and the virtual device rewrite.
                            switch (cScanData.Id)
                            {
                                case (int)RESULT_TYPE.BadHelpFiles:
                                case (int)RESULT_TYPE.BrokenDeviceDrivers:
                                case (int)RESULT_TYPE.BrokenInstallLocations:
                                case (int)RESULT_TYPE.BrokenSharedDLL:
                                case (int)RESULT_TYPE.BrokenSoftware:
                                case (int)RESULT_TYPE.BrokenStartupLocations:
                                case (int)RESULT_TYPE.ContextMenuEntries:
                                case (int)RESULT_TYPE.DeepScan:
                                case (int)RESULT_TYPE.DeviceUpperLowerFilters:
                                case (int)RESULT_TYPE.DocumentTypeEntries:
                                case (int)RESULT_TYPE.IncorrectUninstallEntries:
                                case (int)RESULT_TYPE.InvalidBHO:
                                case (int)RESULT_TYPE.InvalidMRUList:
                                case (int)RESULT_TYPE.MissingFonts:
                                case (int)RESULT_TYPE.MissingSoftware:
                                case (int)RESULT_TYPE.MissingSoundEvent:
                                case (int)RESULT_TYPE.MissingType:
                                case (int)RESULT_TYPE.SoftwareClassPaths:
                                case (int)RESULT_TYPE.ToolbarEntries:
                                case (int)RESULT_TYPE.UnwantedStartups:
                                case (int)RESULT_TYPE.UserAssistEntries:
                                    {
                                        // The "Default" rewrite changes the new ScanData built
                                        // above, not the ControlScanDetail row.
                                        if (cScanData.Value == "Default")
                                        {
                                            cScanData.Value = "";
                                        }
                                        bRemoved = cLight.DeleteValue(cScanData.Root, cScanData.Key, cScanData.Value);

                                        if (bRemoved == false)
                                        {
                                            ModSecVal(cScanData.Root, cScanData.Key, cSecurity.eInheritenceFlags.Child_Inherit_Level);
                                            bRemoved = cLight.DeleteValue(cScanData.Root, cScanData.Key, cScanData.Value);
                                        }

                                        iRemoved++;
                                        break;
                                    }
                                case (int)RESULT_TYPE.MissingNSIEntries:
                                case (int)RESULT_TYPE.OldFonts:
                                    {
                                        bRemoved = cLight.DeleteKey(cScanData.Root, cScanData.Key);

                                        if (bRemoved == false)
                                        {
                                            // As in RemoveItems, key deletes retry with
                                            // Container_Inherit, while the value deletes above
                                            // retry with Child_Inherit_Level.
                                            ModSecVal(cScanData.Root, cScanData.Key, cSecurity.eInheritenceFlags.Container_Inherit);
                                            bRemoved = cLight.DeleteKey(cScanData.Root, cScanData.Key);
                                        }

                                        iRemoved++;
                                        break;
                                    }
                                case (int)RESULT_TYPE.VirtualDevicesCleanup:
                                    {
                                        // As in RemoveItems, the virtual device value is deleted
                                        // once with no ownership retry, and then "VDD" is
                                        // rewritten.
                                        bRemoved = cLight.DeleteValue(cScanData.Root, cScanData.Key, cScanData.Value);
                                        cLight.WriteMulti(cScanData.Root, cScanData.Key, "VDD", "");

                                        iRemoved++;
                                        break;
                                    }

                            }
                        }
                    }
                }

                #endregion
            }

            catch (Exception)
            {

            }
            #endregion
            #region PopModel Window Remove items  
            // The list replacement runs after the try/catch, so the category list and dialog are
            // updated even when a delete threw. On a parse failure, only the entries checked
            // before the failure have been sorted.
            switch (ModelPopName)
            {
                // ModelPopName is the upper-cased ScanFor, so it matches these upper-case keys; an
                // unknown name replaces no list.
                case "SCAN MRU":
                    // After this, the category list and ModelPopScanList are the same object.
                    MRUScanList = uncheckedItems;
                    this.ModelPopScanList = MRUScanList;
                    // Example: 5 rows with 3 ticked leave 2 in uncheckedItems, and the dialog
                    // shows "Problems Found : 2". With all 5 ticked it shows NoProblemsFound.
                    if (uncheckedItems.Count > 0)
                    {
                        // Only the dialog count changes here. The category counter on the main
                        // panel, IMRUScanCount in this case, keeps its scan-time text.
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN DEEP SYSTEM":
                    DeepSystemScanScanList = uncheckedItems;
                    this.ModelPopScanList = DeepSystemScanScanList;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN HISTORY":
                    HistoryScanList = uncheckedItems;
                    this.ModelPopScanList = HistoryScanList;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN DEVICE":
                    DeviciesScanList = uncheckedItems;

                    this.ModelPopScanList = DeviciesScanList;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }

                    break;

                case "SCAN INSTALLATION":
                    InstallationScanList = uncheckedItems;

                    this.ModelPopScanList = InstallationScanList;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }

                    break;

                case "SCAN START UP":
                    StartUpScanList = uncheckedItems;
                    this.ModelPopScanList = StartUpScanList;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN HELP FILE":
                    HelpFileScanList = uncheckedItems;
                    this.ModelPopScanList = HelpFileScanList;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN LIBRAREIS FILE":
                    LibrariesScanList = uncheckedItems;
                    // Here ModelPopScanList is given uncheckedItems directly; either way it is the
                    // same object as LibrariesScanList, as in the cases above.
                    this.ModelPopScanList = uncheckedItems;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN FONT":
                    SystemFontScanList = uncheckedItems;
                    this.ModelPopScanList = uncheckedItems;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN MAIN SOFTWARE":
                    SoftwareScanList = uncheckedItems;
                    this.ModelPopScanList = uncheckedItems;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN USER":
                    UserScanList = uncheckedItems;
                    this.ModelPopScanList = uncheckedItems;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;

                case "SCAN CONTROL":
                    controlScanList = uncheckedItems;
                    this.ModelPopScanList = uncheckedItems;
                    if (uncheckedItems.Count > 0)
                    {
                        IResultsCounter = "Problems Found : " + uncheckedItems.ToList().Count().ToString();
                    }
                    else
                    {
                        IResultsCounter = NoProblemsFound;
                    }
                    break;
            }
            // All dialog buttons are enabled again here. FixModuleScanFunction then narrows them
            // based on what remains.
            this.FixEnable = this.SelectDeselectEnable = this.CloseEnable = true;
            #endregion
        }
        /// <summary>
        /// Takes ownership of ROOT\SubKey for the current user and grants that user full control
        /// with the given inheritance, so a failed registry delete can be retried.
        /// </summary>
        private void ModSecVal(cLightning.ROOT_KEY RootKey, string SubKey, cSecurity.eInheritenceFlags flags)
        {
            // sRoot starts as the root key's enum name and becomes the full root-backslash-subkey
            // path below.
            string sRoot = RootKey.ToString();
            cSecurity cSec = new cSecurity();

            // The SAM-compatible user name is used first. When it comes back null, the plain user
            // name is used instead.
            string sName = cSec.UserName(cSecurity.EXTENDED_NAME_FORMAT.NameSamCompatible);

            if (sName == null)
            {
                sName = cSec.UserName();
            }

            // ChangeObjectOwnership takes one path string built from the root's enum name, for
            // example "HKEY_X\Software\Foo" from root HKEY_X and subkey Software\Foo.
            // ChangeKeyPermissions takes the root and subkey separately.
            sRoot = sRoot + "\\" + SubKey;

            // Ownership is changed first, and then full control is granted to sName with the
            // caller's inheritance flags.
            cSec.ChangeObjectOwnership(sRoot, cSecurity.SE_OBJECT_TYPE.SE_REGISTRY_KEY);
            // The cLightning root is cast to cSecurity.ROOT_KEY, so the two enums must give the
            // same number to the same root.
            cSec.ChangeKeyPermissions((cSecurity.ROOT_KEY)RootKey, SubKey, sName, cSecurity.eRegistryAccess.Registry_Full_Control, cSecurity.eAccessType.Access_Allowed, flags);
        }

        #endregion

        #region "Variables"

        /// <summary>
        /// Static restore state, shared by every instance of this view model.
        /// </summary>
        private static cRestore _Restore = new cRestore();
        private static
 bool _bRestoreComplete = false;
        private static
 bool _bRestoreSucess = false;
        /// <summary>
        /// Counts restore timer ticks; _aRestoreTimer_Tick keeps it between 1 and 1000 once it has
        /// started counting.
        /// </summary>
        private static
 int _iRestoreCounter = 0;

        private static
 int _iKeyCounter = 0;
        /// <summary>
        /// Static, so a scan started from any instance moves the same counter. SetupScan resets it
        /// before each scan.
        /// </summary>
        private static
 int _iSegmentCounter = 0;
        /// <summary>
        /// _sLabel and _sPhase hold the latest values from RegScan_LabelChange, and _sMatch holds
        /// the data of the latest match.
        /// </summary>
        private static
 string _sLabel = "";
        private static
 string _sPhase = "";
        private static
 string _sMatch = "";
        /// <summary>
        /// _sHive holds the hive last reported by RegScan_CurrentPath.
        /// </summary>
        private static
 string _sHive = "";
        /// <summary>
        /// The last scanner status label. RegScan_MatchItem reads it to route matches, and
        /// RegScan_ScanComplete overwrites it when the scan finishes.
        /// </summary>
        private static
 string _sSegment = "";
        enum
 ScanTypeEnum
        {
            RegistryScan = 0,
             
            MruScan = 1,

           
            None = 2
        }
        #endregion

        #endregion

        #region To Update List

        /// <summary>
        /// Counts timer ticks and wraps back to 1 once the count passes 1000, so it never grows
        /// without limit.
        /// </summary>
        private void _aRestoreTimer_Tick(object sender, EventArgs e)
        {
            _iRestoreCounter += 1;

            if (_iRestoreCounter > 1000)
            {
                // Example: at 1000, the next tick raises the counter to 1001, which is over the
                // limit, so it is set back to 1.
                _iRestoreCounter = 1;
            }

        }

        private void _aUpdateTimer_Tick(object sender, EventArgs e)
        {
        }
        #endregion


        #region To Share
        /// <summary>
        /// Each read builds a new command around OpenSharePopup.
        /// </summary>
        public ICommand ShareCommand { get { return new DelegateCommand(new Action(OpenSharePopup), null); } }

        /// <summary>
        /// Hands the last share text and the module name to the share popup and opens it. A failure
        /// is logged with a new Guid and the subscription code, and is not rethrown.
        /// </summary>
        private void OpenSharePopup()
        {
            try
            {
                // This is the static share text from the most recent scan completion or fix, which
                // may be empty if neither has run yet.
                GlobalVariables.CurrentActionMsg = RegisteryCleanerResultShare;
                // The module name given to the share popup is "Registry Analyzer", while results
                // are posted under "Registry Cleaner".
                GlobalVariables.CurrentActionModule = "Registry Analyzer";
                // The popup is opened through the command of the popup object held in
                // GlobalVariables. If that object or its command is null, the exception is caught
                // below and logged.
                GlobalVariables.FacebookSharePopup.SharePopupOpenCommand.Execute(null);
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : OpenSharePopup", "One Click View Model", ex);
            }
        }
        #endregion
    }
}
