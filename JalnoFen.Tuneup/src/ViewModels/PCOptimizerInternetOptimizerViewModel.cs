/*
 * Drives a WPF screen that checks and fixes internet settings in six areas: browser, DNS caching,
 * TCP, MTU/TTL, traffic prioritization and network delay. It holds the bound flags, counts and
 * texts for those areas and the commands that scan, stop, fix and show details. Scan and Fix All
 * each run on a new BackgroundWorker kept in _InternetBackgroundWorker. The work calls the
 * business object bllObj, whose events push per-area counts, the active area and the current item
 * back into these properties. The completion handlers turn those counts into texts, problem flags
 * and button states, and store a result message that the share command later passes on. bllObj
 * must exist before any command runs, and its ProcessCancel flag is read by stop, the event
 * handlers and scan completion.
 */
#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JalnoFen.Tuneup.Command;
using JalnoFen.Tuneup.Common.InternetOptimizer;
using MaxOptimizerNotification.Common.InternetOptimizer;
using JalnoFen.Tuneup.Models.InternetOptimizer;
using JalnoFen.Common.Command;
using System.Windows.Input;
using System.Windows.Controls;
using JalnoFen.Tuneup.Views.InternetOptimizer;
using JalnoFen.Common.Utility;
using JalnoFen.Metro.Controls;
using JalnoFen.Logging;
using System.Windows.Media;
using JalnoFen.Common.BaseClasses;
using System.Windows.Forms;

#endregion using

namespace JalnoFen.Tuneup.ViewModels
{
    /// <summary>
    /// This class itself will act as a viewmodel and as well as event contracts among various controls
    /// </summary>
    public class PCOptimizerInternetOptimizerViewModel : ViewModelBase
    {
        #region Private Service Variables
        /// <summary>
        /// Contains Services for internet Optimizer
        /// </summary>
        BackgroundWorker _InternetBackgroundWorker;
        /// <summary>
        /// List to save scan internet results
        /// </summary>
        Dictionary<string, List<InternetOptimizerModel>> ScanInternetOptimizerResults;
        /// <summary>
        /// business layer for internet optimizer
        /// </summary>
        private InternetOptimizerBL bllObj;
        /// <summary>
        /// contain services for Mtu Updation
        /// </summary>
        BackgroundWorker ServiceBackgroundWorker;
        #endregion Private Service Variables

        #region Private Shared Variables
        /// <summary>
        /// String holding the internet info to be shared
        /// </summary>
        public static string InternetOptimizerResultShare;
        #endregion Private Shared Variables

        #region Private Declarations

        /// <summary>
        /// The class itself only ever assigns false to this flag, in the constructor, PerformBack,
        /// PerformCustomScan, PerformScanNow and PerformStopScan; any true value comes through the
        /// public setter from a binding.
        /// </summary>
        private bool _isExtended;
        /// <summary>
        /// Scan Now, Custom Scan and Stop Scan start enabled and every other flag here starts
        /// false. Fix All is first enabled by RunWorkCompletedFunction, and only when some area
        /// count is non-zero.
        /// </summary>
        private bool _customSelected, _btnCustomScanEnabled = true, _btnScanNowEnabled = true, _btnStopScanEnabled = true, _btnFixAllEnabled, _btnReScanEnabled, _ShareVisibility, _btnStopScanVisibility, _btnScanNowVisibility, _expanderVisibility, _progressVisibility, _fixingVisibility;
        /// <summary>
        /// Per-area problem counts. They are written only by the bllObj count events and zeroed by
        /// ClearPreviousValues. Both completion handlers build their per-area texts and flags from
        /// them.
        /// </summary>
        private int _browserCount, _dnsCount, _tcpCount, _mtuCount, _trafficCount, _delayCount;
        /// <summary>
        /// Default per-area result texts. RunWorkCompletedFunction replaces each one with a
        /// count-based text such as "2 problems found.", and ClearPreviousValues puts the default
        /// back.
        /// </summary>
        private String _browserProblemFound = "No Problem(s) found.",
            _DNSProblemFound = "No Problem(s) found.",
            _TCPProblemFound = "No Problem(s) found.",
            _MTUProblemFound = "No Problem(s) found.",
            _trafficProblemFound = "No Problem(s) found.",
            _delayProblemFound = "No Problem(s) found.";
        /// <summary>
        /// Per-area fixed texts, rewritten by the fix completion handler from the same counts and
        /// reset by ClearPreviousValues to "No problem fixed.".
        /// </summary>
        private String _browserProblemFixed = "No Problem Fixed.",
            _DNSProblemFixed = "No Problem Fixed.",
            _TCPProblemFixed = "No Problem Fixed.",
            _MTUProblemFixed = "No Problem Fixed.",
            _trafficProblemFixed = "No Problem Fixed.",
            _delayProblemFixed = "No Problem Fixed.";
        /// <summary>
        /// Area selections for a custom scan. They start false, and PerformCustomScan and
        /// PerformBack set all six to true. Scan and fix read them only while CustomSelected is
        /// true; otherwise all six areas count as chosen.
        /// </summary>
        private bool _browserChecked,
            _DNSChecked,
            _TCPChecked,
            _MTUChecked,
            _TrafficChecked,
            _DelayChecked;
        /// <summary>
        /// Highlights the area bllObj is working on. bllObj_IOStatusChange keeps at most one of
        /// them true, and every reset path clears all six.
        /// </summary>
        private bool _browserProgress,
            _DNSProgress,
            _TCPProgress,
            _MTUProgress,
            _TrafficProgress,
            _DelayProgress;
        /// <summary>
        /// Whole-run flags. FixingCompleted is true only after a fix whose DoWork did not throw.
        /// ScanCompleted is true from a finished scan until the next reset, Fix All or Custom Scan.
        /// </summary>
        private bool _scanCompleted, _fixingCompleted;
        /// <summary>
        /// After a scan, each flag is true for an area that has problems and, in custom mode, was
        /// checked. Fix All passes exactly these six flags to bllObj.FixInternetOptimizer, so they
        /// decide which areas are fixed.
        /// </summary>
        private bool _browserProblemVisible, _DNSProblemVisible, _TCPProblemVisible, _MTUProblemVisible, _TrafficProblemVisible, _DelayProblemVisible;
        /// <summary>
        /// Per-area "scan done" flags. They are true only for areas covered by the last completed
        /// scan, and Fix All and every reset clear them.
        /// </summary>
        private bool _browserScanCompleted,
            _dnsScanCompleted,
            _tcpScanCompleted,
            _mtuScanCompleted,
            _trafficScanCompleted,
            _delayScanCompleted;
        /// <summary>
        /// Per-area "fix done" flags. The fix completion handler sets them, and
        /// ClearPreviousValues, PerformCustomScan and PerformBack clear them.
        /// </summary>
        private bool _browserFixCompleted,
            _dnsFixCompleted,
            _tcpFixCompleted,
            _mtuFixCompleted,
            _trafficFixCompleted,
            _delayFixCompleted;

        /// <summary>
        /// Replaced with a new empty list each time a scan returns a result. This class adds no
        /// items to it.
        /// </summary>
        private List<InternetOptimizerModel> _CollectionAll;
        /// <summary>
        /// Per-area result lists, taken as they are from the dictionary bllObj returns, so they are
        /// the same list objects as its values. They are not cleared between scans, so an area
        /// missing from a later result keeps its earlier list.
        /// </summary>
        private List<InternetOptimizerModel> _lstBrowserOptimization;
        private List<InternetOptimizerModel> _lstDNSCaching;
        private List<InternetOptimizerModel> _lstMTUTTL;
        private List<InternetOptimizerModel> _lstTrafficPrioritization;
        private List<InternetOptimizerModel> _lstReducedNetWorkDelay;

        /// <summary>
        /// TCP results, filled from the "TCP" key of the scan result.
        /// </summary>
        private List<InternetOptimizerModel> _lstTCPOptimization;
        /// <summary>
        /// The list shown in the detail dialog. Each detail command points it at one area list, so
        /// check/uncheck-all changes the items of that area.
        /// </summary>
        private List<InternetOptimizerModel> _lstCurrentPopupDetail;
        /// <summary>
        /// Title of the detail dialog, also passed to the ScanDetailDialogView constructor.
        /// </summary>
        private string _lstCurrentPopupModuleName;

        #endregion Private Declarations

        #region Bindable Properties
        public bool IsExtended
        {
            get { return _isExtended; }
            // Setters in this region store the value and raise PropertyChanged every time, even
            // when the value is unchanged. Only ScanProgress and FixingProgress compare before
            // raising.
            set
            {
                _isExtended = value;
                RaisePropertyChangedEvent("IsExtended");
            }
        }
        public bool CustomSelected
        {
            get { return _customSelected; }
            set
            {
                _customSelected = value;
                RaisePropertyChangedEvent("CustomSelected");
            }
        }
        public bool BtnCustomScanEnabled
        {
            get { return _btnCustomScanEnabled; }
            set
            {
                _btnCustomScanEnabled = value;
                RaisePropertyChangedEvent("BtnCustomScanEnabled");
            }
        }
        public bool BtnScanNowEnabled
        {
            get { return _btnScanNowEnabled; }
            set
            {
                _btnScanNowEnabled = value;
                RaisePropertyChangedEvent("BtnScanNowEnabled");
            }
        }
        public bool BtnStopScanEnabled
        {
            get { return _btnStopScanEnabled; }
            set
            {
                _btnStopScanEnabled = value;
                RaisePropertyChangedEvent("BtnStopScanEnabled");
            }
        }
        public bool BtnFixAllEnabled
        {
            get { return _btnFixAllEnabled; }
            set
            {
                _btnFixAllEnabled = value;
                RaisePropertyChangedEvent("BtnFixAllEnabled");
                // BtnFixAllColor is computed from this flag, so bindings to the color must be told
                // to re-read it each time the flag changes.
                RaisePropertyChangedEvent("BtnFixAllColor");
            }
        }

        /// <summary>
        /// Black while Fix All is disabled and #FEAE01 while it is enabled. A new brush is parsed
        /// from the hex string on every read.
        /// </summary>
        public SolidColorBrush BtnFixAllColor
        {
            get
            {
                if (!BtnFixAllEnabled)
                {
                    return (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
                }
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#FEAE01");
            }
        }

        public bool BtnReScanEnabled
        {
            get { return _btnReScanEnabled; }
            set
            {
                _btnReScanEnabled = value;
                RaisePropertyChangedEvent("BtnReScanEnabled");
                // The Re-Scan color is derived from this flag the same way as the Fix All color.
                RaisePropertyChangedEvent("BtnReScanColor");
            }
        }
        public SolidColorBrush BtnReScanColor
        {
            get
            {
                if (!BtnReScanEnabled)
                {
                    return (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
                }
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#FEAE01");
            }
        }
        /// <summary>
        /// Share is shown when a scan completes, including a stopped one. Stop, Back, Custom Scan
        /// and the start of a new scan hide it again.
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
        public bool BtnStopScanVisibility
        {
            get { return _btnStopScanVisibility; }
            set
            {
                _btnStopScanVisibility = value;
                RaisePropertyChangedEvent("BtnStopScanVisibility");
            }
        }
        public bool BtnScanNowVisibility
        {
            get { return _btnScanNowVisibility; }
            set
            {
                _btnScanNowVisibility = value;
                RaisePropertyChangedEvent("BtnScanNowVisibility");
            }
        }
        public bool ExpanderVisibility
        {
            get { return _expanderVisibility; }
            set
            {
                _expanderVisibility = value;
                RaisePropertyChangedEvent("ExpanderVisibility");
            }
        }
        public bool ProgressVisibility
        {
            get { return _progressVisibility; }
            set
            {
                _progressVisibility = value;
                RaisePropertyChangedEvent("ProgressVisibility");
            }
        }
        public bool FixingVisibility
        {
            get { return _fixingVisibility; }
            set
            {
                _fixingVisibility = value;
                RaisePropertyChangedEvent("FixingVisibility");
            }
        }
        /// <summary>
        /// Each count setter runs from a bllObj count event or from ClearPreviousValues. There is
        /// no range check, so whatever count bllObj reports is shown and used as is.
        /// </summary>
        public int BrowserCount
        {
            get { return _browserCount; }
            set
            {
                _browserCount = value;
                RaisePropertyChangedEvent("BrowserCount");
            }
        }
        public int DNSCount
        {
            get { return _dnsCount; }
            set
            {
                _dnsCount = value;
                RaisePropertyChangedEvent("DNSCount");
            }
        }
        public int TCPCount
        {
            get { return _tcpCount; }
            set
            {
                _tcpCount = value;
                RaisePropertyChangedEvent("TCPCount");
            }
        }
        public int MTUCount
        {
            get { return _mtuCount; }
            set
            {
                _mtuCount = value;
                RaisePropertyChangedEvent("MTUCount");
            }
        }
        public int TrafficCount
        {
            get { return _trafficCount; }
            set
            {
                _trafficCount = value;
                RaisePropertyChangedEvent("TrafficCount");
            }
        }
        public int DelayCount
        {
            get { return _delayCount; }
            set
            {
                _delayCount = value;
                RaisePropertyChangedEvent("DelayCount");
            }
        }
        public String BrowserProblemFound
        {
            get { return _browserProblemFound; }
            set
            {
                _browserProblemFound = value;
                RaisePropertyChangedEvent("BrowserProblemFound");
            }
        }
        public String DNSProblemFound
        {
            get { return _DNSProblemFound; }
            set
            {
                _DNSProblemFound = value;
                RaisePropertyChangedEvent("DNSProblemFound");
            }
        }
        public String TCPProblemFound
        {
            get { return _TCPProblemFound; }
            set
            {
                _TCPProblemFound = value;
                RaisePropertyChangedEvent("TCPProblemFound");
            }
        }
        public String MTUProblemFound
        {
            get { return _MTUProblemFound; }
            set
            {
                _MTUProblemFound = value;
                RaisePropertyChangedEvent("MTUProblemFound");
            }
        }
        public String TrafficProblemFound
        {
            get { return _trafficProblemFound; }
            set
            {
                _trafficProblemFound = value;
                RaisePropertyChangedEvent("TrafficProblemFound");
            }
        }
        public String DelayProblemFound
        {
            get { return _delayProblemFound; }
            set
            {
                _delayProblemFound = value;
                RaisePropertyChangedEvent("DelayProblemFound");
            }
        }
        public String BrowserProblemFixed
        {
            get { return _browserProblemFixed; }
            set
            {
                _browserProblemFixed = value;
                RaisePropertyChangedEvent("BrowserProblemFixed");
            }
        }
        public String DNSProblemFixed
        {
            get { return _DNSProblemFixed; }
            set
            {
                _DNSProblemFixed = value;
                RaisePropertyChangedEvent("DNSProblemFixed");
            }
        }
        public String TCPProblemFixed
        {
            get { return _TCPProblemFixed; }
            set
            {
                _TCPProblemFixed = value;
                RaisePropertyChangedEvent("TCPProblemFixed");
            }
        }
        public String MTUProblemFixed
        {
            get { return _MTUProblemFixed; }
            set
            {
                _MTUProblemFixed = value;
                RaisePropertyChangedEvent("MTUProblemFixed");
            }
        }
        public String TrafficProblemFixed
        {
            get { return _trafficProblemFixed; }
            set
            {
                _trafficProblemFixed = value;
                RaisePropertyChangedEvent("TrafficProblemFixed");
            }
        }
        public String DelayProblemFixed
        {
            get { return _delayProblemFixed; }
            set
            {
                _delayProblemFixed = value;
                RaisePropertyChangedEvent("DelayProblemFixed");
            }
        }
        public bool BrowserChecked
        {
            get { return _browserChecked; }
            set
            {
                _browserChecked = value;
                RaisePropertyChangedEvent("BrowserChecked");
            }
        }
        public bool DNSChecked
        {
            get { return _DNSChecked; }
            set
            {
                _DNSChecked = value;
                RaisePropertyChangedEvent("DNSChecked");
            }
        }
        public bool TCPChecked
        {
            get { return _TCPChecked; }
            set
            {
                _TCPChecked = value;
                RaisePropertyChangedEvent("TCPChecked");
            }
        }
        public bool MTUChecked
        {
            get { return _MTUChecked; }
            set
            {
                _MTUChecked = value;
                RaisePropertyChangedEvent("MTUChecked");
            }
        }
        public bool TrafficChecked
        {
            get { return _TrafficChecked; }
            set
            {
                _TrafficChecked = value;
                RaisePropertyChangedEvent("TrafficChecked");
            }
        }
        public bool DelayChecked
        {
            get { return _DelayChecked; }
            set
            {
                _DelayChecked = value;
                RaisePropertyChangedEvent("DelayChecked");
            }
        }
        public bool BrowserProgress
        {
            get { return _browserProgress; }
            set
            {
                _browserProgress = value;
                RaisePropertyChangedEvent("BrowserProgress");
            }
        }
        public bool DNSProgress
        {
            get { return _DNSProgress; }
            set
            {
                _DNSProgress = value;
                RaisePropertyChangedEvent("DNSProgress");
            }
        }
        public bool TCPProgress
        {
            get { return _TCPProgress; }
            set
            {
                _TCPProgress = value;
                RaisePropertyChangedEvent("TCPProgress");
            }
        }
        public bool MTUProgress
        {
            get { return _MTUProgress; }
            set
            {
                _MTUProgress = value;
                RaisePropertyChangedEvent("MTUProgress");
            }
        }
        public bool TrafficProgress
        {
            get { return _TrafficProgress; }
            set
            {
                _TrafficProgress = value;
                RaisePropertyChangedEvent("TrafficProgress");
            }
        }
        public bool DelayProgress
        {
            get { return _DelayProgress; }
            set
            {
                _DelayProgress = value;
                RaisePropertyChangedEvent("DelayProgress");
            }
        }
        public bool ScanCompleted
        {
            get { return _scanCompleted; }
            set
            {
                _scanCompleted = value;
                RaisePropertyChangedEvent("ScanCompleted");
            }
        }
        public bool FixingCompleted
        {
            get { return _fixingCompleted; }
            set
            {
                _fixingCompleted = value;
                RaisePropertyChangedEvent("FixingCompleted");
            }
        }

        public bool BrowserProblemVisible
        {
            get { return _browserProblemVisible; }
            set
            {
                _browserProblemVisible = value;
                RaisePropertyChangedEvent("BrowserProblemVisible");
            }
        }
        public bool DNSProblemVisible
        {
            get { return _DNSProblemVisible; }
            set
            {
                _DNSProblemVisible = value;
                RaisePropertyChangedEvent("DNSProblemVisible");
            }
        }
        public bool TCPProblemVisible
        {
            get { return _TCPProblemVisible; }
            set
            {
                _TCPProblemVisible = value;
                RaisePropertyChangedEvent("TCPProblemVisible");
            }
        }
        public bool MTUProblemVisible
        {
            get { return _MTUProblemVisible; }
            set
            {
                _MTUProblemVisible = value;
                RaisePropertyChangedEvent("MTUProblemVisible");
            }
        }
        public bool TrafficProblemVisible
        {
            get { return _TrafficProblemVisible; }
            set
            {
                _TrafficProblemVisible = value;
                RaisePropertyChangedEvent("TrafficProblemVisible");
            }
        }
        public bool DelayProblemVisible
        {
            get { return _DelayProblemVisible; }
            set
            {
                _DelayProblemVisible = value;
                RaisePropertyChangedEvent("DelayProblemVisible");
            }
        }

        public bool BrowserScanCompleted
        {
            get { return _browserScanCompleted; }
            set
            {
                _browserScanCompleted = value;
                RaisePropertyChangedEvent("BrowserScanCompleted");
            }
        }
        public bool DNSScanCompleted
        {
            get { return _dnsScanCompleted; }
            set
            {
                _dnsScanCompleted = value;
                RaisePropertyChangedEvent("DNSScanCompleted");
            }
        }
        public bool TCPScanCompleted
        {
            get { return _tcpScanCompleted; }
            set
            {
                _tcpScanCompleted = value;
                RaisePropertyChangedEvent("TCPScanCompleted");
            }
        }
        public bool MTUScanCompleted
        {
            get { return _mtuScanCompleted; }
            set
            {
                _mtuScanCompleted = value;
                RaisePropertyChangedEvent("MTUScanCompleted");
            }
        }
        public bool TrafficScanCompleted
        {
            get { return _trafficScanCompleted; }
            set
            {
                _trafficScanCompleted = value;
                RaisePropertyChangedEvent("TrafficScanCompleted");
            }
        }
        public bool DelayScanCompleted
        {
            get { return _delayScanCompleted; }
            set
            {
                _delayScanCompleted = value;
                RaisePropertyChangedEvent("DelayScanCompleted");
            }
        }

        public bool BrowserFixCompleted
        {
            get { return _browserFixCompleted; }
            set
            {
                _browserFixCompleted = value;
                RaisePropertyChangedEvent("BrowserFixCompleted");
            }
        }
        public bool DNSFixCompleted
        {
            get { return _dnsFixCompleted; }
            set
            {
                _dnsFixCompleted = value;
                RaisePropertyChangedEvent("DNSFixCompleted");
            }
        }
        public bool TCPFixCompleted
        {
            get { return _tcpFixCompleted; }
            set
            {
                _tcpFixCompleted = value;
                RaisePropertyChangedEvent("TCPFixCompleted");
            }
        }
        public bool MTUFixCompleted
        {
            get { return _mtuFixCompleted; }
            set
            {
                _mtuFixCompleted = value;
                RaisePropertyChangedEvent("MTUFixCompleted");
            }
        }
        public bool TrafficFixCompleted
        {
            get { return _trafficFixCompleted; }
            set
            {
                _trafficFixCompleted = value;
                RaisePropertyChangedEvent("TrafficFixCompleted");
            }
        }
        public bool DelayFixCompleted
        {
            get { return _delayFixCompleted; }
            set
            {
                _delayFixCompleted = value;
                RaisePropertyChangedEvent("DelayFixCompleted");
            }
        }
        /// <summary>
        /// A plain auto-property. Unlike the properties around it, it raises no change
        /// notification.
        /// </summary>
        public string IOEvent
        {
            get;
            set;
        }
        public List<InternetOptimizerModel> CollectionAll
        {
            get { return _CollectionAll; }
            set
            {
                _CollectionAll = value;
                RaisePropertyChangedEvent("CollectionAll");
            }
        }
        /// <summary>
        /// These lower-case names are the binding paths. Renaming one also means changing the
        /// string passed to RaisePropertyChangedEvent.
        /// </summary>
        public List<InternetOptimizerModel> lstBrowserOptimization
        {
            get { return _lstBrowserOptimization; }
            set
            {
                _lstBrowserOptimization = value;
                RaisePropertyChangedEvent("lstBrowserOptimization");
            }
        }
        public List<InternetOptimizerModel> lstDNSCaching
        {
            get { return _lstDNSCaching; }
            set
            {
                _lstDNSCaching = value;
                RaisePropertyChangedEvent("lstDNSCaching");
            }
        }
        public List<InternetOptimizerModel> lstMTUTTL
        {
            get { return _lstMTUTTL; }
            set
            {
                _lstMTUTTL = value;
                RaisePropertyChangedEvent("lstMTUTTL");
            }
        }
        public List<InternetOptimizerModel> lstTrafficPrioritization
        {
            get { return _lstTrafficPrioritization; }
            set
            {
                _lstTrafficPrioritization = value;
                RaisePropertyChangedEvent("lstTrafficPrioritization");
            }
        }
        public List<InternetOptimizerModel> lstReducedNetWorkDelay
        {
            get { return _lstReducedNetWorkDelay; }
            set
            {
                _lstReducedNetWorkDelay = value;
                RaisePropertyChangedEvent("lstReducedNetWorkDelay");
            }
        }
        public List<InternetOptimizerModel> lstTCPOptimization
        {
            get { return _lstTCPOptimization; }
            set
            {
                _lstTCPOptimization = value;
                RaisePropertyChangedEvent("lstTCPOptimization");
            }
        }
        public List<InternetOptimizerModel> lstCurrentPopupDetail
        {
            get { return _lstCurrentPopupDetail; }
            set
            {
                _lstCurrentPopupDetail = value;
                RaisePropertyChangedEvent("lstCurrentPopupDetail");
            }
        }
        public String lstCurrentPopupModuleName
        {
            get { return _lstCurrentPopupModuleName; }
            set
            {
                _lstCurrentPopupModuleName = value;
                RaisePropertyChangedEvent("lstCurrentPopupModuleName");
            }
        }

        private int _scanProgress;
        public int ScanProgress
        {
            get
            {
                return _scanProgress;
            }
            set
            {
                // PropertyChanged is raised only on a real change, so repeated reports of the same
                // percentage do not refresh the progress bar.
                if (_scanProgress != value)
                {
                    _scanProgress = value;
                    RaisePropertyChangedEvent("ScanProgress");
                }
            }
        }

        private int _fixingProgress;
        public int FixingProgress
        {
            get
            {
                return _fixingProgress;
            }
            set
            {
                if (_fixingProgress != value)
                {
                    _fixingProgress = value;
                    RaisePropertyChangedEvent("FixingProgress");
                }
            }
        }

        /// <summary>
        /// Maximum value required in the progress bar
        /// </summary>
        public int ProgressBarMaximumValue
        {
            // A fixed 0–100 range, the same scale as the ProgressPercentage copied into
            // ScanProgress and FixingProgress.
            get
            {
                return 100;
            }
        }
        /// <summary>
        /// Minimum value required in the progress bar
        /// </summary>
        public int ProgressBarMinimumValue
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Indicates the current process running in Internet Analyzer
        /// </summary>
        private string _currentProcess;
        /// <summary>
        /// Header text. It becomes "Analyzing......" when a scan starts, "Optimizing." when Fix All
        /// starts and "Optimizing failed!!!" when a fix throws.
        /// </summary>
        public string CurrentProcess
        {
            get
            {
                return _currentProcess;
            }
            set
            {
                _currentProcess = value;

                RaisePropertyChangedEvent("CurrentProcess");
            }
        }

        private System.Windows.Controls.UserControl _CurrentView;
        /// <summary>
        /// The view swapped in by the ChangeView command.
        /// </summary>
        public System.Windows.Controls.UserControl CurrentView
        {
            get
            {
                return _CurrentView;
            }
            set
            {
                _CurrentView = value;
                RaisePropertyChangedEvent("CurrentView");
            }
        }

        private string _currentlyScanningLabel;
        /// <summary>
        /// Caption in front of CurrentlyScanning. It holds "Being Scanned :" during a scan and the
        /// completed, aborted or failed message afterwards.
        /// </summary>
        public string CurrentlyScanningLabel
        {
            get { return _currentlyScanningLabel; }
            set
            {
                _currentlyScanningLabel = value;
                RaisePropertyChangedEvent("CurrentlyScanningLabel");
            }
        }
        private string _currentlyScanning;
        public string CurrentlyScanning
        {
            get
            {
                // Long texts are shortened for display: a value over 80 characters becomes its
                // first 50 characters plus nine dots. For example, a 120-character path shows as
                // 59 characters, while an 80-character one is shown whole. Null and empty values
                // are returned as they are.
                if (!string.IsNullOrEmpty(_currentlyScanning))
                {
                    if (_currentlyScanning.Length > 80)
                    {
                        return _currentlyScanning.Substring(0, 50) + ".........";
                    }
                }
                return _currentlyScanning;
            }
            set
            {
                // The full text is stored; the getter does the shortening.
                _currentlyScanning = value;
                RaisePropertyChangedEvent("CurrentlyScanning");
            }
        }
        private string _currentlyFixing;
        public string CurrentlyFixing
        {
            get { return _currentlyFixing; }
            set
            {
                _currentlyFixing = value;
                RaisePropertyChangedEvent("CurrentlyFixing");
            }
        }

        private string _currentProgressModule;
        /// <summary>
        /// The last area label reported by bllObj_IOStatusChange, such as "DNS" or "DNSFix". It is
        /// not updated once ProcessCancel is set.
        /// </summary>
        public string CurrentProgressModule
        {
            get
            {
                return _currentProgressModule;
            }
            set
            {
                _currentProgressModule = value;
                RaisePropertyChangedEvent("CurrentProgressModule");
            }
        }

        private bool _backVisibility;
        /// <summary>
        /// Back is shown after a scan, a stop, a failed scan, a fix or a switch to custom mode. The
        /// constructor and PerformBack hide it.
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
        #endregion Bindable Properties

        #region Commands
        /// <summary>
        /// Contains the back   command of Share  popup
        /// </summary>
        public ICommand BackCommand
        {
            // A new DelegateCommand is built each time the property is read. Every command
            // property in this class follows this pattern.
            get
            {
                return new DelegateCommand(this.PerformBack);
            }
        }

        /// <summary>
        /// Performs the back command
        /// </summary>
        protected void PerformBack()
        {
            // Returns the screen to full-scan mode: custom mode off, all six areas checked, and
            // every per-area scan, fix and progress flag cleared. Counts, result texts, problem
            // flags and result lists are left as they are.
            try
            {
                #region Custom Select
                BtnFixAllEnabled = false;
                ScanCompleted = FixingCompleted = IsExtended = false;
                BrowserScanCompleted = DNSScanCompleted = TCPScanCompleted = MTUScanCompleted = TrafficScanCompleted = DelayScanCompleted = false;
                BrowserFixCompleted = DNSFixCompleted = TCPFixCompleted = MTUFixCompleted = TrafficFixCompleted = DelayFixCompleted = false;
                BrowserProgress = DNSProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                CustomSelected = false;
                // All areas are checked again, so a later switch to custom mode starts with
                // everything selected.
                BrowserChecked = DNSChecked = TCPChecked = MTUChecked = TrafficChecked = DelayChecked = true;
                CurrentlyScanningLabel = CurrentlyScanning = string.Empty;
                #endregion

            }
            catch (Exception exp)
            {
                // Errors in this class are logged with a new Guid and the subscription code, and
                // the method then carries on after the try block; none of them reach the caller.
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformCustomScan", "Internet Analyzer", exp);
            }
            // This sits outside the try, so Back and Share are hidden even if one of the resets
            // above throws.
            BackVisibility = ShareVisibility = false;
        }

        private void ScanProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Copies the worker's reported percentage into the bound value, which only raises
            // PropertyChanged when it changes.
            ScanProgress = e.ProgressPercentage;
        }
        private void FixProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FixingProgress = e.ProgressPercentage;
        }
        #endregion Commands

        #region Contructor

        /// <summary>
        /// Constructor:Binds all the Events in Internet Optimizer View Model
        /// </summary>
        public PCOptimizerInternetOptimizerViewModel()
        {
            try
            {
                //Intializing Events
                IntitializeEvents();
                //Intiatial Stage
                IntitialStageButtonsHandler(true);
                // The screen starts with no scan or fix result shown.
                // IntitialStageButtonsHandler(true) has already shown Scan Now, hidden Stop and
                // the progress area, and disabled Re-Scan.
                ScanCompleted = ShareVisibility = FixingCompleted = BackVisibility = false;
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PCOptimizerInternetOptimizerViewModel", "Internet Analyzer", exp);
            }
            // Repeated after the try, so these three flags are false even if event setup threw.
            BackVisibility = ShareVisibility = IsExtended = false;
        }

        #endregion Contructor

        #region By commands to create scan result despsplay

        public PCOptimizerCommand<System.Windows.Controls.UserControl> ChangeView
        {
            get
            {
                // The command parameter is the UserControl to show, and can-execute always returns
                // true.
                return new JalnoFen.Tuneup.Command.PCOptimizerCommand<System.Windows.Controls.UserControl>((x) =>
                {
                    this.CurrentView = x;
                }, (x) => { return true; });
            }

        }

        /// <summary>
        /// Scan Now  in bottom 
        /// </summary>
        public ICommand ScanNowCommand
        {
            get
            {
                return new DelegateCommand(this.PerformScanNow);
            }
        }

        /// <summary>
        /// Performs the scan now command 
        /// </summary>
        private void PerformScanNow()
        {
            try
            {
                // The scan runs when at least one area is checked, or when custom mode is off; in
                // that case all six areas are scanned whatever the check boxes say. Example:
                // custom mode with all six boxes unchecked falls through to the warning.
                if (BrowserChecked || DNSChecked || TCPChecked || MTUChecked || TrafficChecked || DelayChecked || !CustomSelected)
                {
                    // Counts, texts and flags from earlier runs are cleared before the worker
                    // starts, so the completion handler sees only counts reported during this
                    // scan.
                    ClearPreviousValues();
                    ShareVisibility = IsExtended = false;
                    // Switches to the running layout: Scan Now hidden, Stop and progress shown,
                    // and Re-Scan enabled.
                    IntitialStageButtonsHandler(false);

                    // A new worker is made for each run and stored in the field that
                    // PerformStopScan and the DoWork cancellation check read. The previous worker
                    // object is replaced, not reused.
                    _InternetBackgroundWorker = new BackgroundWorker();
                    _InternetBackgroundWorker.WorkerSupportsCancellation = true;
                    _InternetBackgroundWorker.DoWork += new DoWorkEventHandler(InternetBackgroundWorker_DoWork);
                    _InternetBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(ScanProgressChanged);
                    _InternetBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InternetBackgroundWorker_RunWorkerCompleted);
                    // DoWork runs on a thread-pool thread. The completion handler is raised on the
                    // starting thread when that thread has a synchronization context, as the UI
                    // thread does.
                    _InternetBackgroundWorker.RunWorkerAsync();
                }
                else
                {
                    // Shown as a warning. No worker is created and the layout is unchanged.
                    MetroMessageBox.Show("Please select at least one item to analyze", LoggingType.Warning, "Internet Analyzer");
                }
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformScanNow", "Internet Analyzer", exp);
            }
        }

        /// <summary>
        /// Stops the scan in bottom 
        /// </summary>
        public ICommand StopScanCommand
        {
            get
            {
                return new DelegateCommand(this.PerformStopScan);
            }
        }

        /// <summary>
        /// Performs the stop scan
        /// </summary>
        private void PerformStopScan()
        {
            try
            {
                // When no scan is running, for example after it has already finished, the only
                // effect is that Back is shown.
                if (_InternetBackgroundWorker.IsBusy)
                {
                    ClearPreviousValues();
                    ShareVisibility = IsExtended = false;
                    _InternetBackgroundWorker.WorkerSupportsCancellation = true;
                    // CancelAsync only sets CancellationPending, which DoWork checks once before
                    // it calls bllObj. A scan already inside bllObj is stopped through the
                    // ProcessCancel flag set below.
                    _InternetBackgroundWorker.CancelAsync();
                    ProgressVisibility = true;
                    // This text stays while the scan winds down, because
                    // bllObj_IOProgressBarChange ignores item texts once ProcessCancel is true.
                    CurrentlyScanning = "Process is aborting please wait ...";
                    // This sets the flag on bllObj, the object the scan runs on, so the scan
                    // stops at its next area. bllObj_IOStatusChange, bllObj_IOProgressBarChange
                    // and RunWorkCompletedFunction all read this flag. While it is true they stop
                    // updating area highlights and the scanning text, and completion takes the
                    // cancel branch.
                    bllObj.ProcessCancel = true;
                    BtnStopScanEnabled = false;
                    // Highlights are cleared now, and bllObj_IOStatusChange keeps them clear while
                    // ProcessCancel is true.
                    DNSProgress = TCPProgress = MTUProgress = TrafficProgress = BrowserProgress = DelayProgress = false;

                    // Waits on the UI thread until the worker is done. IsBusy stays true until the
                    // completion handler has been dispatched, so messages are pumped to let that
                    // handler run. Its cancel branch clears ProcessCancel.
                    while (_InternetBackgroundWorker.IsBusy)
                        Application.DoEvents();

                    // These lines run after the cancel branch of RunWorkCompletedFunction and
                    // override it: Share, which that function showed, is hidden again, and the
                    // aborted message fills the caption.
                    BtnStopScanEnabled = ProgressVisibility = true; BtnStopScanVisibility = ShareVisibility = false;
                    CurrentlyScanningLabel = "Analyze process aborted!!!"; CurrentlyScanning = string.Empty;
                    BtnScanNowVisibility = true;
                }
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformStopScan", "Internet Analyzer", exp);
            }
            // This sits outside the try, so Back is shown even when nothing was running or the
            // stop threw.
            BackVisibility = true;
        }

        /// <summary>
        /// Custom Select in bottom
        /// </summary>
        public ICommand CustomSelectedCommand
        {
            get
            {
                return new DelegateCommand(this.PerformCustomScan);
            }
        }

        /// <summary>
        /// Performs as the Custom Select
        /// </summary>
        private void PerformCustomScan()
        {
            // Does the same resets as PerformBack, but switches custom mode on and leaves Back
            // visible so the user can leave custom mode. All six areas start checked, and the user
            // unchecks the ones to skip.
            try
            {
                #region Custom Select
                BtnFixAllEnabled = false;
                ScanCompleted = FixingCompleted = IsExtended = false;
                BrowserScanCompleted = DNSScanCompleted = TCPScanCompleted = MTUScanCompleted = TrafficScanCompleted = DelayScanCompleted = false;
                BrowserFixCompleted = DNSFixCompleted = TCPFixCompleted = MTUFixCompleted = TrafficFixCompleted = DelayFixCompleted = false;
                BrowserProgress = DNSProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                CustomSelected = true;
                BrowserChecked = DNSChecked = TCPChecked = MTUChecked = TrafficChecked = DelayChecked = true;
                CurrentlyScanningLabel = CurrentlyScanning = string.Empty;
                #endregion

            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformCustomScan", "Internet Analyzer", exp);
            }
            BackVisibility = true;
            ShareVisibility = false;
        }

        /// <summary>
        /// Rescan command
        /// </summary>
        public ICommand ReScanCommand
        {
            get
            {
                return new DelegateCommand(this.PerformReScan);
            }
        }

        /// <summary>
        /// Performs the rescan now command 
        /// </summary>
        private void PerformReScan()
        {
            // The idle layout is restored first. PerformScanNow then switches to the running
            // layout if the selection check passes, so a rejected selection leaves the idle layout
            // showing.
            try
            {
                //Enable all the buttons in the Internet Tweaker
                IntitialStageButtonsHandler(true);
                //Call the Scann now
                PerformScanNow();
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformReScan", "Internet Analyzer", exp);
            }
        }

        /// <summary>
        /// Command to fix all
        /// </summary>
        public ICommand FixAllCommand
        {
            get
            {
                return new DelegateCommand(this.PerformFixAll);
            }
        }

        /// <summary>
        /// Performs the fix all command
        /// </summary>
        private void PerformFixAll()
        {
            try
            {
                // Fix All is disabled at once so it cannot be started twice while the fix worker
                // runs.
                BtnFixAllEnabled = false;
                // The fix uses the idle layout: Stop and the progress area are hidden. Scan Now is
                // shown but gets disabled in the fix DoWork.
                IntitialStageButtonsHandler(true);
                ScanCompleted = false;
                // The per-area scan flags are cleared, but the problem flags are kept because the
                // fix worker passes them to bllObj.
                BrowserScanCompleted = DNSScanCompleted = TCPScanCompleted = MTUScanCompleted = TrafficScanCompleted = DelayScanCompleted = false;
                CurrentProcess = "Optimizing.";
                InternetOptimizerFunctions ioFunctions = new InternetOptimizerFunctions();
                // Called with the module name before the fix worker starts, and before any setting
                // is changed.
                ioFunctions.AsyncCreateRestorePoint("Internet Analyzer");
                // The fix has its own worker with its own DoWork and completion handlers, and the
                // shared field now refers to it.
                _InternetBackgroundWorker = new BackgroundWorker();
                _InternetBackgroundWorker.DoWork += new DoWorkEventHandler(InternetBackgroundWorkerFix_DoWork);
                _InternetBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(FixProgressChanged);
                _InternetBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InternetBackgroundWorkerFix_RunWorkerCompleted);
                _InternetBackgroundWorker.WorkerSupportsCancellation = true;
                _InternetBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformFixAll", "Internet Analyzer", exp);
            }
        }


        /// <summary>
        /// Browser detail button in browser area
        /// </summary>
        public ICommand BrowserDetailCommand
        {
            get
            {
                return new DelegateCommand(this.PerformBrowserDetail);
            }
        }

        /// <summary>
        /// Performs the browser detail
        /// </summary>
        private void PerformBrowserDetail()
        {
            try
            {
                // Points the dialog at the browser list. If no scan has filled that list yet,
                // reading Count throws, the catch logs it and no dialog opens.
                lstCurrentPopupModuleName = "Browser Analyzer";
                lstCurrentPopupDetail = lstBrowserOptimization;
                ScanDetailDialogView view = new ScanDetailDialogView(lstCurrentPopupDetail.Count, lstCurrentPopupModuleName);
                view.DataContext = this;
                // ShowDialog blocks until the dialog closes. The dialog's DataContext is this view
                // model, so its check/uncheck-all commands act on lstCurrentPopupDetail.
                view.ShowDialog();
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformBrowserDetail", "Internet Analyzer", exp);
            }
        }

        /// <summary>
        /// Dns detail button in dns area
        /// </summary>
        public ICommand DNSDetailCommand
        {
            get
            {
                return new DelegateCommand(this.PerformDNSDetail);
            }
        }

        /// <summary>
        /// Performs the dns detail
        /// </summary>
        private void PerformDNSDetail()
        {
            try
            {

                // Works like the browser detail, for the list filled from the "DNSCaching" key.
                lstCurrentPopupModuleName = "DNS Caching";
                lstCurrentPopupDetail = lstDNSCaching;
                ScanDetailDialogView view = new ScanDetailDialogView(lstCurrentPopupDetail.Count, lstCurrentPopupModuleName);
                view.DataContext = this;
                view.ShowDialog();
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformDNSDetail", "Internet Analyzer", exp);
            }
        }

        /// <summary>
        /// Tcp detail button in tcp area
        /// </summary>
        public ICommand TCPDetailCommand
        {
            get
            {
                return new DelegateCommand(this.PerformTCPDetail);
            }
        }

        /// <summary>
        /// Performs the tcp detail
        /// </summary>
        private void PerformTCPDetail()
        {
            try
            {
                // Works like the browser detail, for the list filled from the "TCP" key.
                lstCurrentPopupModuleName = "TCP Optimization";
                lstCurrentPopupDetail = lstTCPOptimization;
                ScanDetailDialogView view = new ScanDetailDialogView(lstCurrentPopupDetail.Count, lstCurrentPopupModuleName);
                view.DataContext = this;
                view.ShowDialog();
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformTCPDetail", "Internet Analyzer", exp);
            }
        }

        /// <summary>
        /// Mtu Detail button in MTU $ ttl area
        /// </summary>
        public ICommand MTUDetailCommand
        {
            get
            {
                return new DelegateCommand(this.PerformMTUDetail);
            }
        }
        /// <summary>
        /// Performs the MTU detail
        /// </summary>
        private void PerformMTUDetail()
        {
            try
            {
                // Works like the browser detail, for the list filled from the "MTU" key.
                lstCurrentPopupModuleName = "MTU & TTL Optimization";
                lstCurrentPopupDetail = lstMTUTTL;
                ScanDetailDialogView view = new ScanDetailDialogView(lstCurrentPopupDetail.Count, lstCurrentPopupModuleName);
                view.DataContext = this;
                view.ShowDialog();

            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformMTUDetail", "Internet Analyzer", exp);
            }
        }
        /// <summary>
        /// Traffic Detail button  Internet Traffic Prioritization area 
        /// </summary>
        public ICommand TrafficDetailCommand
        {
            get
            {
                return new DelegateCommand(this.PerformTrafficDetail);
            }
        }
        /// <summary>
        /// Performs the traffic detail
        /// </summary>
        private void PerformTrafficDetail()
        {
            try
            {
                // Works like the browser detail, for the list filled from the "Traffic" key.
                lstCurrentPopupModuleName = "Internet Traffic Prioritization";
                lstCurrentPopupDetail = lstTrafficPrioritization;
                ScanDetailDialogView view = new ScanDetailDialogView(lstCurrentPopupDetail.Count, lstCurrentPopupModuleName);
                view.DataContext = this;
                view.ShowDialog();
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformTrafficDetail", "Internet Analyzer", exp);
            }
        }

        /// <summary>
        /// Delay Detail button  Reduced Network Delay area
        /// </summary>
        public ICommand DelayDetailCommand
        {
            get
            {
                return new DelegateCommand(this.PerformDelayDetail);
            }
        }
        /// <summary>
        /// Performs the delay detail
        /// </summary>
        private void PerformDelayDetail()
        {
            try
            {
                // Works like the browser detail, for the list filled from the "Delay" key.
                lstCurrentPopupModuleName = "Reduced Network Delay";
                lstCurrentPopupDetail = lstReducedNetWorkDelay;
                ScanDetailDialogView view = new ScanDetailDialogView(lstCurrentPopupDetail.Count, lstCurrentPopupModuleName);
                view.DataContext = this;
                view.ShowDialog();
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformDelayDetail", "Internet Analyzer", exp);
            }
        }



        /// <summary>
        /// All Select Button
        /// </summary>
        public ICommand AllCheckedCommand
        {
            get
            {
                return new DelegateCommand(this.PerformAllChecked);
            }
        }

        /// <summary>
        /// Performs the all checked command
        /// </summary>
        private void PerformAllChecked()
        {
            // Acts on whichever area list the last detail command selected.
            PerformAllCheckedUnChecked(lstCurrentPopupModuleName, true);
        }


        /// <summary>
        /// All Unselect Button
        /// </summary>
        public ICommand AllUnCheckedCommand
        {
            get
            {
                return new DelegateCommand(this.PerformAllUnChecked);
            }
        }

        /// <summary>
        /// Performs All Unchecked Command
        /// </summary>
        private void PerformAllUnChecked()
        {
            PerformAllCheckedUnChecked(lstCurrentPopupModuleName, false);
        }

        /// <summary>
        /// All Check Unchecked functionality
        /// </summary>
        /// <param name="currentModule"></param>
        /// <param name="value"></param>
        private void PerformAllCheckedUnChecked(string currentModule, bool value)
        {
            // The items are the same objects as those in the area list, so the new IsChecked
            // values also appear in that area list. If no detail dialog has set
            // lstCurrentPopupDetail, the call throws and the error is only logged.
            try
            {
                 // A copy of the list is assigned back to its property, so the popup rebinds and
                 // shows the new IsChecked values (the same instance would not refresh the grid).
                lstCurrentPopupDetail.ForEach(x => { x.IsChecked = value; });
                lstCurrentPopupDetail = lstCurrentPopupDetail.ToList();
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : PerformAllUnChecked", "Internet Analyzer", exp);
            }
        }

        #endregion commands

        #region Event Registration

        /// <summary>
        /// Binds the various call back events from Internet Optimizer BL
        /// </summary>
        public void IntitializeEvents()
        {
            try
            {
                // The business object is created once per view model. Every later scan and fix
                // reuses it, together with its ProcessCancel flag.
                bllObj = new InternetOptimizerBL();
                // Two label events come in: IOStatusChange names the area in progress and
                // IOProgressBarChange gives the item text. The six counter events each carry one
                // area's count.
                bllObj.IOStatusChange += new InternetOptimizerBL.IOStatusChangeDelegate(bllObj_IOStatusChange);
                bllObj.DNSCountChange += new InternetOptimizerBL.IOCounterDelegate(bllObj_DNSCountChange);
                bllObj.BrowserCountChange += new InternetOptimizerBL.IOCounterDelegate(bllObj_BrowserCountChange);
                bllObj.TCPCountChange += new InternetOptimizerBL.IOCounterDelegate(bllObj_TCPCountChange);
                bllObj.MTUCountChange += new InternetOptimizerBL.IOCounterDelegate(bllObj_MTUCountChange);
                bllObj.TrafficCountChange += new InternetOptimizerBL.IOCounterDelegate(bllObj_TrafficCountChange);
                bllObj.DelayCountChange += new InternetOptimizerBL.IOCounterDelegate(bllObj_DelayCountChange);
                bllObj.IOProgressBarChange += new InternetOptimizerBL.IOStatusChangeDelegate(bllObj_IOProgressBarChange);
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : IntitializeEvents", "Internet Analyzer", exp);
            }
        }

        /// <summary>
        /// The counter handlers copy the count into the bound property, and the completion handlers
        /// later turn it into texts and flags.
        /// </summary>
        private void bllObj_DelayCountChange(int count)
        {
            DelayCount = count;
        }

        private void bllObj_TrafficCountChange(int count)
        {
            TrafficCount = count;
        }

        private void bllObj_MTUCountChange(int count)
        {
            MTUCount = count;
        }

        private void bllObj_TCPCountChange(int count)
        {
            TCPCount = count;
        }

        private void bllObj_BrowserCountChange(int count)
        {
            BrowserCount = count;
        }

        private void bllObj_DNSCountChange(int count)
        {
            DNSCount = count;
        }

        private void bllObj_IOStatusChange(string label)
        {
            try
            {
                // Once a stop is requested, area labels are ignored and all highlights are cleared
                // instead.
                if (!bllObj.ProcessCancel)
                {
                    switch (label)
                    {

                        // Each area has a scan label and a "Fix" label, and both highlight only
                        // that area. Example: "TCPFix" sets TCPProgress and clears the other five.
                        // Any unknown label clears all six.
                        case "Browser":
                            BrowserProgress = true; DNSProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                            break;
                        case "BrowserFix":
                            BrowserProgress = true; DNSProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                            break;
                        case "DNS":
                            DNSProgress = true; BrowserProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                            break;
                        case "DNSFix":
                            DNSProgress = true; BrowserProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                            break;
                        case "TCP":
                            TCPProgress = true; DNSProgress = BrowserProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                            break;
                        case "TCPFix":
                            TCPProgress = true; DNSProgress = BrowserProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                            break;
                        case "MTU":
                            MTUProgress = true; DNSProgress = TCPProgress = BrowserProgress = TrafficProgress = DelayProgress = false;
                            break;
                        case "MTUFix":
                            MTUProgress = true; DNSProgress = TCPProgress = BrowserProgress = TrafficProgress = DelayProgress = false;
                            break;
                        case "Traffic":
                            TrafficProgress = true; DNSProgress = TCPProgress = MTUProgress = BrowserProgress = DelayProgress = false;
                            break;
                        case "TrafficFix":
                            TrafficProgress = true; DNSProgress = TCPProgress = MTUProgress = BrowserProgress = DelayProgress = false;
                            break;
                        case "Delay":
                            DelayProgress = true; BrowserProgress = DNSProgress = TCPProgress = MTUProgress = TrafficProgress = false;
                            break;
                        case "DelayFix":
                            DelayProgress = true; BrowserProgress = DNSProgress = TCPProgress = MTUProgress = TrafficProgress = false;
                            break;
                        default:
                            DNSProgress = TCPProgress = MTUProgress = TrafficProgress = BrowserProgress = DelayProgress = false;
                            break;
                    }
                    // The raw label, "Fix" suffix included, is kept for binding.
                    CurrentProgressModule = label;


                }
                else
                {
                    DNSProgress = TCPProgress = MTUProgress = TrafficProgress = BrowserProgress = DelayProgress = false;
                }
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : bllObj_IOStatusChange", "Internet Analyzer", exp);
            }
        }

        private void bllObj_IOProgressBarChange(string label)
        {
            // After a stop, item texts are dropped so the abort message set by PerformStopScan
            // stays.
            if (!bllObj.ProcessCancel)
            {
                CurrentlyScanning = label;
            }
        }


        /// <summary>
        /// Internet background worker do work.
        /// performs all scan process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InternetBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Custom selection is locked while the scan runs. It is re-enabled at the end of
                // the normal path, or by the completion handler when the scan throws.
                BtnCustomScanEnabled = false;
                // This catches only a stop requested before this point. After it, stopping depends
                // on bllObj.ProcessCancel.
                if (_InternetBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // These bound properties, and the lists below, are set from the worker thread.
                CurrentProcess = "Analyzing......";
                CurrentlyScanningLabel = "Being Scanned :";

                // Custom mode asks bllObj only for the checked areas, in the order browser, DNS,
                // TCP, MTU, traffic, delay. Otherwise all six are requested.
                if (CustomSelected)
                {
                    this.ScanInternetOptimizerResults = this.bllObj.ScanInternetOptimizer(BrowserChecked, DNSChecked, TCPChecked, MTUChecked, TrafficChecked, DelayChecked);
                }
                else
                {
                    this.ScanInternetOptimizerResults = this.bllObj.ScanInternetOptimizer(true, true, true, true, true, true);
                }
                // A null result skips list assignment, and the area lists keep what an earlier
                // scan left.
                if (!object.Equals(ScanInternetOptimizerResults, null))
                {
                    CollectionAll = new List<InternetOptimizerModel>();

                    if (CustomSelected)
                    {

                        // In custom mode each checked area is read with the indexer. A result
                        // without that area's key throws KeyNotFoundException, which is logged and
                        // rethrown to the completion handler.
                        if (BrowserChecked)
                        {
                            lstBrowserOptimization = this.ScanInternetOptimizerResults["Browser"];
                            // Every found item starts selected, so the detail dialog opens with
                            // all items checked.
                            lstBrowserOptimization.ForEach(x => { x.IsChecked = true; });
                        }
                        if (DNSChecked)
                        {
                            lstDNSCaching = this.ScanInternetOptimizerResults["DNSCaching"];
                            lstDNSCaching.ForEach(x => { x.IsChecked = true; });
                        }
                        if (MTUChecked)
                        {
                            lstMTUTTL = this.ScanInternetOptimizerResults["MTU"];
                            lstMTUTTL.ForEach(x => { x.IsChecked = true; });
                        }
                        if (TrafficChecked)
                        {
                            lstTrafficPrioritization = this.ScanInternetOptimizerResults["Traffic"];
                            lstTrafficPrioritization.ForEach(x => { x.IsChecked = true; });
                        }
                        if (DelayChecked)
                        {
                            lstReducedNetWorkDelay = this.ScanInternetOptimizerResults["Delay"];
                            lstReducedNetWorkDelay.ForEach(x => { x.IsChecked = true; });
                        }
                        if (TCPChecked)
                        {
                            lstTCPOptimization = this.ScanInternetOptimizerResults["TCP"];
                            lstTCPOptimization.ForEach(x => { x.IsChecked = true; });
                        }

                    }
                    else
                    {
                        // In full mode only keys present in the result are copied. Areas without a
                        // key keep their previous list.
                        if (ScanInternetOptimizerResults.ContainsKey("Browser"))
                        {
                            lstBrowserOptimization = this.ScanInternetOptimizerResults["Browser"];
                            lstBrowserOptimization.ForEach(x => { x.IsChecked = true; });
                        }
                        if (ScanInternetOptimizerResults.ContainsKey("DNSCaching"))
                        {
                            lstDNSCaching = this.ScanInternetOptimizerResults["DNSCaching"];
                            lstDNSCaching.ForEach(x => { x.IsChecked = true; });
                        }
                        if (ScanInternetOptimizerResults.ContainsKey("MTU"))
                        {
                            lstMTUTTL = this.ScanInternetOptimizerResults["MTU"];
                            lstMTUTTL.ForEach(x => { x.IsChecked = true; });
                        }
                        if (ScanInternetOptimizerResults.ContainsKey("Traffic"))
                        {
                            lstTrafficPrioritization = this.ScanInternetOptimizerResults["Traffic"];
                            lstTrafficPrioritization.ForEach(x => { x.IsChecked = true; });
                        }
                        if (ScanInternetOptimizerResults.ContainsKey("Delay"))
                        {
                            lstReducedNetWorkDelay = this.ScanInternetOptimizerResults["Delay"];
                            lstReducedNetWorkDelay.ForEach(x => { x.IsChecked = true; });
                        }
                        if (ScanInternetOptimizerResults.ContainsKey("TCP"))
                        {
                            lstTCPOptimization = this.ScanInternetOptimizerResults["TCP"];
                            lstTCPOptimization.ForEach(x => { x.IsChecked = true; });
                        }

                    }

                }
                // This line is not reached if the scan throws; the completion handler then sets
                // BtnCustomScanEnabled.
                BtnCustomScanEnabled = true;
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : InternetBackgroundWorker_DoWork", "Internet Analyzer", exp);
                // The completion handler gets the error in e.Error.
                throw;
            }
        }

        /// <summary>
        /// Internet background worker_ run worker completed event.
        /// perform all things to be do when process should be ends
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InternetBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A scan that threw, and was not stopped, shows that it failed, not an empty result,
            // and custom scan is offered again.
            if (e.Error != null && !bllObj.ProcessCancel)
            {
                // A failed scan returns to the idle layout and clears the counts and texts of the
                // failed run.
                IntitialStageButtonsHandler(true);
                ClearPreviousValues();
                // The progress area is shown so the failure caption is visible. This branch skips
                // RunWorkCompletedFunction, so Share stays hidden and no message is stored.
                BackVisibility = ProgressVisibility = BtnCustomScanEnabled = true;
                CurrentlyScanningLabel = "Analyze process failed!!!"; CurrentlyScanning = string.Empty;
                return;
            }
            // Normal ends and stopped scans both come through here; a stopped scan takes the
            // cancel branch inside.
            RunWorkCompletedFunction();
        }
        /// <summary>
        /// Turns the counts reported during the scan into the finished screen. After a stop it
        /// clears everything instead and re-arms bllObj for the next run.
        /// </summary>
        private void RunWorkCompletedFunction()
        {
            // Share and Back are shown before the branch, so a stopped scan shows them too, until
            // PerformStopScan hides Share again.
            ShareVisibility = true;
            BackVisibility = true;
            try
            {
                // The idle layout comes first, and the branches below re-enable Re-Scan and show
                // the progress area as needed.
                IntitialStageButtonsHandler(true);
                if (!bllObj.ProcessCancel)
                {

                    // When all six counts are zero there is nothing to fix, so Fix All stays off
                    // and the expander stays hidden. Re-Scan also stays disabled, because
                    // IntitialStageButtonsHandler(true) has just turned it off.
                    if (BrowserCount == 0 && DNSCount == 0 && TCPCount == 0 && MTUCount == 0 && DelayCount == 0 && TrafficCount == 0)
                    {
                        BtnFixAllEnabled = false; ExpanderVisibility = false;

                    }
                    else
                    {
                        BtnFixAllEnabled = true;
                        BtnReScanEnabled = true;
                        ExpanderVisibility = true;

                    }


                    ScanCompleted = ProgressVisibility = true;
                    CurrentlyScanningLabel = "Analyze process completed...";
                    CurrentlyScanning = string.Empty;
                    FixingCompleted = false;
                    BrowserProgress = DNSProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;

                    // Custom mode marks as scanned, and as having problems, only the checked
                    // areas. Example: DNS checked with DNSCount 2 makes DNSScanCompleted and
                    // DNSProblemVisible true, while an unchecked TCP stays false even if TCPCount
                    // is non-zero.
                    if (CustomSelected)
                    {
                        BrowserScanCompleted = BrowserChecked && ScanCompleted;
                        DNSScanCompleted = DNSChecked && ScanCompleted;
                        TCPScanCompleted = TCPChecked && ScanCompleted;
                        MTUScanCompleted = MTUChecked && ScanCompleted;
                        TrafficScanCompleted = TrafficChecked && ScanCompleted;
                        DelayScanCompleted = DelayChecked && ScanCompleted;
                        BrowserProblemVisible = (BrowserChecked && !BrowserCount.Equals(0)); DNSProblemVisible = (DNSChecked && !DNSCount.Equals(0)); TCPProblemVisible = (TCPChecked && !TCPCount.Equals(0)); MTUProblemVisible = (MTUChecked && !MTUCount.Equals(0)); TrafficProblemVisible = (TrafficChecked && !TrafficCount.Equals(0)); DelayProblemVisible = (DelayChecked && !DelayCount.Equals(0));

                    }
                    else
                    {
                        // Full mode marks all six areas as scanned and flags every area whose
                        // count is non-zero.
                        BrowserScanCompleted = DNSScanCompleted = TCPScanCompleted = MTUScanCompleted = TrafficScanCompleted = DelayScanCompleted = ScanCompleted;
                        BrowserProblemVisible = !BrowserCount.Equals(0); DNSProblemVisible = !DNSCount.Equals(0); TCPProblemVisible = !TCPCount.Equals(0); MTUProblemVisible = !MTUCount.Equals(0); TrafficProblemVisible = !TrafficCount.Equals(0); DelayProblemVisible = !DelayCount.Equals(0);
                    }

                    // The number of areas flagged above, from 0 to 6. Example: problems in
                    // browser, DNS, TCP and MTU give 4, which is over 3, so the message asks the
                    // user to fix issues; 3 or fewer give the "Good" message.
                    int problemModules = (BrowserProblemVisible ? 1 : 0) + (DNSProblemVisible ? 1 : 0) + (TCPProblemVisible ? 1 : 0) + (MTUProblemVisible ? 1 : 0) + (TrafficProblemVisible ? 1 : 0) + (DelayProblemVisible ? 1 : 0);
                    // Stored in the static field with GlobalVariables.UserName in front, so
                    // OpenSharePopup can pass it on later.
                    InternetOptimizerResultShare = GlobalVariables.UserName + " started scan using Internet Analyzer. \n " + ((problemModules > 3) ? "Internet usage is moderate. Click to fix issues. " : "Internet usage condition: Good.");
                    string strSloganSocialText = (problemModules > 3) ? "Get  PC Optimizer now!" : "Click to get  PC Optimizer today!";
                    // Called with 1 as the first argument after a scan; the fix completion passes
                    // 2.
                    GlobalVariables.PostUserActionResult(1, InternetOptimizerResultShare, strSloganSocialText, "Internet Analyzer");

                    // The text is singular or plural by count: 0 gives the default text, 1 gives
                    // "1 problem found." and 3 gives "3 problems found.". The five lines below
                    // follow the same rule.
                    BrowserProblemFound = BrowserCount.Equals(0) ? "No Problem(s) found." : BrowserCount + " problem" + ((BrowserCount > 1) ? "s" : string.Empty) + " found.";
                    DNSProblemFound = DNSCount.Equals(0) ? "No Problem(s) found." : DNSCount + " problem" + ((DNSCount > 1) ? "s" : string.Empty) + " found.";
                    TCPProblemFound = TCPCount.Equals(0) ? "No Problem(s) found." : TCPCount + " problem" + ((TCPCount > 1) ? "s" : string.Empty) + " found.";
                    MTUProblemFound = MTUCount.Equals(0) ? "No Problem(s) found." : MTUCount + " problem" + ((MTUCount > 1) ? "s" : string.Empty) + " found.";
                    TrafficProblemFound = TrafficCount.Equals(0) ? "No Problem(s) found." : TrafficCount + " problem" + ((TrafficCount > 1) ? "s" : string.Empty) + " found.";
                    DelayProblemFound = DelayCount.Equals(0) ? "No Problem(s) found." : DelayCount + " problem" + ((DelayCount > 1) ? "s" : string.Empty) + " found.";
                }
                else
                {
                    // For a stopped scan the results are dropped. ProcessCancel is reset here so
                    // the next scan and the bllObj handlers work normally again, and
                    // PerformStopScan's wait loop ends after this handler.
                    ClearPreviousValues();
                    ProgressVisibility = true;
                    bllObj.ProcessCancel = false;
                    // Stop was disabled while aborting and is enabled again here for the next
                    // scan.
                    BtnStopScanEnabled = true;
                }
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : RunWorkCompletedFunction", "Internet Analyzer", exp);
            }
        }

        private void ClearPreviousValues()
        {
            // Resets what one run shows: texts, per-area flags, counts, completion flags, Fix All,
            // and the fixing and progress areas. Selections, custom mode, result lists and problem
            // flags are left as they are.
            BrowserProblemFound = DNSProblemFound = TCPProblemFound = MTUProblemFound = TrafficProblemFound = DelayProblemFound = "No Problem(s) found.";
            BrowserProblemFixed = DNSProblemFixed = TCPProblemFixed = MTUProblemFixed = TrafficProblemFixed = DelayProblemFixed = "No problem fixed.";
            BrowserScanCompleted = DNSScanCompleted = TCPScanCompleted = MTUScanCompleted = TrafficScanCompleted = DelayScanCompleted = false;
            BrowserFixCompleted = DNSFixCompleted = TCPFixCompleted = MTUFixCompleted = TrafficFixCompleted = DelayFixCompleted = false;
            BrowserProgress = DNSProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;
            // Counts go to zero here, and bllObj's count events raise them again during the next
            // scan.
            BrowserCount = DNSCount = TCPCount = MTUCount = TrafficCount = DelayCount = 0;
            ScanCompleted = FixingCompleted = false; BtnFixAllEnabled = false; FixingVisibility = false; ProgressVisibility = false;
        }

        private void InternetBackgroundWorkerFix_DoWork(object sender, DoWorkEventArgs e)
        {
            // Scan Now and Custom Scan stay disabled while the fix runs; the completion handler
            // enables them again.
            BtnCustomScanEnabled = BtnScanNowEnabled = false;
            // If cancellation was requested before this point, the fix is skipped and bllObj is
            // not called.
            if (_InternetBackgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            try
            {
                // The areas to fix come from the problem flags of the last completed scan, not
                // from the check boxes. Example: a full scan with problems only in DNS and MTU
                // fixes just those two.
                bllObj.FixInternetOptimizer(BrowserProblemVisible, DNSProblemVisible, TCPProblemVisible, MTUProblemVisible, TrafficProblemVisible, DelayProblemVisible);
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : InternetBackgroundWorkerFix_DoWork", "Internet Analyzer", exp);
                // The completion handler gets the error in e.Error.
                throw;
            }
        }

        /// <summary>
        /// Shows the fix result. Success sets per-area fixed flags and texts and stores a share
        /// message, while an error only restores the buttons.
        /// </summary>
        private void InternetBackgroundWorkerFix_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                BackVisibility = true;
                FixingVisibility = false;
                BrowserProgress = DNSProgress = TCPProgress = MTUProgress = TrafficProgress = DelayProgress = false;
                // Success depends only on whether DoWork threw. ScanCompleted goes false so the
                // fix results take the place of the scan results.
                FixingCompleted = e.Error == null; ScanCompleted = false; BtnCustomScanEnabled = BtnScanNowEnabled = true;
                // A fix that threw shows no fixed state and posts nothing; Fix All is offered again.
                if (!FixingCompleted)
                {
                    // Fix All is enabled again so the user can retry, and the problem flags from
                    // the scan are still there for it.
                    CurrentProcess = "Optimizing failed!!!"; BtnFixAllEnabled = true;
                    return;
                }
                // Custom mode marks every checked area as fixed, even one with no problems, which
                // then shows "No problem fixed.". Full mode marks only the areas that had
                // problems.
                if (CustomSelected)
                {
                    BrowserFixCompleted = BrowserChecked && FixingCompleted;
                    DNSFixCompleted = DNSChecked && FixingCompleted;
                    TCPFixCompleted = TCPChecked && FixingCompleted;
                    MTUFixCompleted = MTUChecked && FixingCompleted;
                    TrafficFixCompleted = TrafficChecked && FixingCompleted;
                    DelayFixCompleted = DelayChecked && FixingCompleted;
                    // Uses the current counts; for example, BrowserCount 2 gives "2 problems
                    // fixed." and 0 gives the default text.
                    BrowserProblemFixed = BrowserCount.Equals(0) ? "No problem fixed." : BrowserCount + " problem" + ((BrowserCount > 1) ? "s" : string.Empty) + " fixed.";
                    DNSProblemFixed = DNSCount.Equals(0) ? "No problem fixed." : DNSCount + " problem" + ((DNSCount > 1) ? "s" : string.Empty) + " fixed.";
                    TCPProblemFixed = TCPCount.Equals(0) ? "No problem fixed." : TCPCount + " problem" + ((TCPCount > 1) ? "s" : string.Empty) + " fixed.";
                    MTUProblemFixed = MTUCount.Equals(0) ? "No problem fixed." : MTUCount + " problem" + ((MTUCount > 1) ? "s" : string.Empty) + " fixed.";
                    TrafficProblemFixed = TrafficCount.Equals(0) ? "No problem fixed." : TrafficCount + " problem" + ((TrafficCount > 1) ? "s" : string.Empty) + " Fixed.";
                    DelayProblemFixed = DelayCount.Equals(0) ? "No problem fixed." : DelayCount + " problem" + ((DelayCount > 1) ? "s" : string.Empty) + " fixed.";
                }
                else
                {
                    BrowserFixCompleted = BrowserProblemVisible && FixingCompleted;
                    DNSFixCompleted = DNSProblemVisible && FixingCompleted;
                    TCPFixCompleted = TCPProblemVisible && FixingCompleted;
                    MTUFixCompleted = MTUProblemVisible && FixingCompleted;
                    TrafficFixCompleted = TrafficProblemVisible && FixingCompleted;
                    DelayFixCompleted = DelayProblemVisible && FixingCompleted;
                    BrowserProblemFixed = BrowserCount.Equals(0) ? "No problem fixed." : BrowserCount + " problem" + ((BrowserCount > 1) ? "s" : string.Empty) + " fixed.";
                    DNSProblemFixed = DNSCount.Equals(0) ? "No problem fixed." : DNSCount + " problem" + ((DNSCount > 1) ? "s" : string.Empty) + " fixed.";
                    TCPProblemFixed = TCPCount.Equals(0) ? "No problem fixed." : TCPCount + " problem" + ((TCPCount > 1) ? "s" : string.Empty) + " fixed.";
                    MTUProblemFixed = MTUCount.Equals(0) ? "No problem fixed." : MTUCount + " problem" + ((MTUCount > 1) ? "s" : string.Empty) + " fixed.";
                    TrafficProblemFixed = TrafficCount.Equals(0) ? "No problem fixed." : TrafficCount + " problem" + ((TrafficCount > 1) ? "s" : string.Empty) + " fixed.";
                    DelayProblemFixed = DelayCount.Equals(0) ? "No problem fixed." : DelayCount + " problem" + ((DelayCount > 1) ? "s" : string.Empty) + " fixed.";
                }
                // Overwrites the scan message in the shared static field, so a later Share passes
                // on the fixed message.
                InternetOptimizerResultShare = GlobalVariables.UserName + "’s PC is now fixed! \n Internet usage condition: Good. \n Click to get  PC Optimizer today!";
                string strSloganSocialText = "Click to get  PC Optimizer today!";
                // The same posting call as after a scan, with 2 as the first argument.
                JalnoFen.Common.BaseClasses.GlobalVariables.PostUserActionResult(2, InternetOptimizerResultShare, strSloganSocialText, "Internet Analyzer");
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : InternetBackgroundWorkerFix_RunWorkerCompleted", "Internet Analyzer", exp);
            }
        }

        #endregion Event Registration

        #region Intitial Stage For buttons

        /// <summary>
        /// Intitials the stage buttons handler.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        private void IntitialStageButtonsHandler(bool value)
        {
            // true gives the idle layout: Scan Now shown, Re-Scan disabled, Stop and progress
            // hidden. false gives the running layout, with each of the four values the other way
            // round.
            BtnScanNowVisibility = value;
            BtnReScanEnabled = !value;
            BtnStopScanVisibility = !value;
            ProgressVisibility = !value;
        }

        #endregion Intitial Stage For buttons

        #region Sharing Info To Other View Models

        #region Commands

        /// <summary>
        /// Contains the share  command of Share  popup
        /// </summary>
        public ICommand ShareCommand
        {
            get
            {
                return new DelegateCommand(this.OpenSharePopup);
            }
        }
        /// <summary>
        /// Hands the latest result message to the global share popup and opens it. The message is
        /// static, so it is the last one any instance stored; before any completed scan it is null.
        /// </summary>
        protected void OpenSharePopup()
        {
            try
            {
                GlobalVariables.CurrentActionMsg = InternetOptimizerResultShare;
                GlobalVariables.CurrentActionModule = "Internet Analyzer";
                // Runs with no parameter. The message and module name reach the popup through the
                // two GlobalVariables fields set just above.
                GlobalVariables.FacebookSharePopup.SharePopupOpenCommand.Execute(null);
            }
            catch (Exception exp)
            {
                HandleException.HandleExceptionLog(System.Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.Error, "Method : OpenSharePopup", "Internet Analyzer", exp);
            }
        }
        #endregion Commands

        #endregion
    }
}
