/*
 * Runs a three-step security check (antivirus, then antispyware, then firewall) and exposes each
 * result as bindable text and flags. ScanNow starts the antivirus BackgroundWorker. Each
 * completion handler sets its step's detail flag and starts the next step's worker, so within one
 * run the steps never overlap and always run in that order. Each DoWork raises its step's process
 * flag and fills the text properties from Utility or the Security object; exceptions are logged
 * there and the chain goes on. The firewall completion clears all process flags, re-enables input,
 * shows share and back, and builds the summary kept in the static SecurityAdvisorResultShare and
 * posted through GlobalVariables.
 */
using System;
using System.Threading;
using JalnoFen.Logging;
using JalnoFen.Common.Utility;
using JalnoFen.Common.BaseClasses;
using JalnoFen.Tuneup.Common;
using JalnoFen.Tuneup.Models;
using System.Collections.Generic;
using System.Windows.Input;
using JalnoFen.Common.Command;
using System.ComponentModel;
using JalnoFen.Tuneup.Views;
using JalnoFen.Tuneup.Views.InternetOptimizer;

namespace JalnoFen.Tuneup.ViewModels
{
    public class PCOptimizerSecurityAdvisorViewModel : ViewModelBase
    {
        #region Background Workers

        /// <summary>
        /// There is one worker per step. Each scan method creates a fresh worker and overwrites its
        /// reference, so these fields hold only the latest run's workers.
        /// </summary>
        BackgroundWorker AntivirusBackgroundWorkerScan = null;
        BackgroundWorker AntiSpywareBackgroundWorkerScan = null;
        BackgroundWorker FireWallBackgroundWorkerScan = null;

        #endregion Background Workers

        #region Models

        /// <summary>
        /// Only its GetspywareList is ever set, and only on the Windows XP path of the spyware
        /// step.
        /// </summary>
        private SecurityAdvisorModel returnObj = new SecurityAdvisorModel();
        /// <summary>
        /// Holds the list from the most recent spyware scan; each spyware DoWork replaces it.
        /// </summary>
        private List<SpyWareDetails> spyDetails = new List<SpyWareDetails>();
        public SpyWareDetails SpyDetails { get; set; }
        /// <summary>
        /// Holds the list from the most recent firewall scan; each firewall DoWork replaces it.
        /// </summary>
        private List<FireWallDetails> fireWallDeatils = new List<FireWallDetails>();
        public List<FireWallDetails> FireWallList { get; set; }        
        /// <summary>
        /// Replaced with Utility.GetAntivirusDetails() when an antivirus is found; otherwise it
        /// keeps whatever value it had before.
        /// </summary>
        private AntiVirusDetails objAntiVirusDetail = new AntiVirusDetails();

        #endregion Models

        #region Common

        /// <summary>
        /// Being static, every instance shares the last summary. It stays null until a firewall
        /// step completes, and OpenSharePopup passes it on as it is.
        /// </summary>
        public static string SecurityAdvisorResultShare;

        /// <summary>
        /// Source of the spyware and firewall lists read by the two later steps.
        /// </summary>
        private Security center = new Security();

        bool _ShareVisibility;
        public bool ShareVisibility
        {
            get
            {
                return _ShareVisibility;
            }
            set
            {
                _ShareVisibility = value;
                RaisePropertyChangedEvent("ShareVisibility");
            }
        }

        /// <summary>
        /// Starts true. ScanNow sets it false, and only the firewall completion handler sets it
        /// back to true.
        /// </summary>
        private bool _enableDisable = true;
        public bool EnableDisable
        {
            get
            {
                return _enableDisable;
            }
            set
            {
                _enableDisable = value;
                RaisePropertyChangedEvent("EnableDisable");
            }
        }

        #endregion Common

        #region Antivirus

        bool _detailAntivirusScan;
        public bool DetailAntivirusScan
        {
            get
            {
                return _detailAntivirusScan;
            }
            set
            {
                _detailAntivirusScan = value;
                RaisePropertyChangedEvent("DetailAntivirusScan");
            }
        }

        bool _processAntiviruskScan;
        public bool ProcessAntiviruskScan
        {
            get
            {
                return _processAntiviruskScan;
            }
            set
            {
                _processAntiviruskScan = value;
                RaisePropertyChangedEvent("ProcessAntiviruskScan");
            }
        }

        string _getAntiVirusName;
        public string GetAntiVirusName
        {
            get
            {
                // A null or empty name reads as the not-installed text, so the summary built at
                // the end always has a non-empty antivirus part.
                if (!string.IsNullOrEmpty(_getAntiVirusName))
                    return _getAntiVirusName;
                else
                    return "Antivirus Not Installed.";
            }
            set
            {
                _getAntiVirusName = value;
                RaisePropertyChangedEvent("GetAntiVirusName");
            }
        }

        string _getProtectionStatus;
        /// <summary>
        /// Unlike the name and update texts, this has no fallback and reads null when no antivirus
        /// is found.
        /// </summary>
        public string GetProtectionStatus
        {
            get
            {
                return _getProtectionStatus;
            }
            set
            {
                _getProtectionStatus = value;
                RaisePropertyChangedEvent("GetProtectionStatus");
            }
        }

        string _getUpDateStatus;
        public string GetUpDateStatus
        {
            get
            {
                if (!string.IsNullOrEmpty(_getUpDateStatus))
                    return _getUpDateStatus;
                else
                    return "No Antivirus installed on this system. Please install an Antivirus.";
            }
            set
            {
                _getUpDateStatus = value;
                RaisePropertyChangedEvent("GetUpDateStatus");
            }
        }
        #endregion Antivirus

        #region Antispyware

        bool _detailAntiSpywareScan;
        public bool DetailAntiSpywareScan
        {
            get
            {
                return _detailAntiSpywareScan;
            }
            set
            {
                _detailAntiSpywareScan = value;
                RaisePropertyChangedEvent("DetailAntiSpywareScan");
            }
        }

        bool _processAntiSpywarekScan;
        public bool ProcessAntiSpywarekScan
        {
            get
            {
                return _processAntiSpywarekScan;
            }
            set
            {
                _processAntiSpywarekScan = value;
                RaisePropertyChangedEvent("ProcessAntiSpywarekScan");
            }
        }

        string _allSpyWareName;
        public string AllSpyWareName
        {
            get
            {
                return _allSpyWareName;
            }
            set
            {
                _allSpyWareName = value;
                RaisePropertyChangedEvent("AllSpyWareName");
            }
        }

        string _spywareRecommendation;
        public string SpywareRecommendation
        {
            get
            {
                return _spywareRecommendation;
            }
            set
            {
                _spywareRecommendation = value;
                RaisePropertyChangedEvent("SpywareRecommendation");
            }
        }

        string _sRecommendation;
        /// <summary>
        /// Recommendation line paired with SpywareRecommendation; the spyware DoWork always sets
        /// both together.
        /// </summary>
        public string sRecommendation
        {
            get
            {
                return _sRecommendation;
            }
            set
            {
                _sRecommendation = value;
                RaisePropertyChangedEvent("sRecommendation");
            }
        }
        #endregion Antispyware

        #region Firewall

        bool _detailFireWallScan;
        public bool DetailFireWallScan
        {
            get
            {
                return _detailFireWallScan;
            }
            set
            {
                _detailFireWallScan = value;
                RaisePropertyChangedEvent("DetailFireWallScan");
            }
        }

        bool _procesFireWallScan;
        public bool ProcesFireWallScan
        {
            get
            {
                return _procesFireWallScan;
            }
            set
            {
                _procesFireWallScan = value;
                RaisePropertyChangedEvent("ProcesFireWallScan");
            }
        }

        string _fireWallName;
        /// <summary>
        /// Holds the raw display name when a firewall is found, but a "Name:" prefixed text when
        /// none is. It goes into the summary unchanged.
        /// </summary>
        public string FireWallName
        {
            get
            {
                return _fireWallName;
            }
            set
            {
                _fireWallName = value;
                RaisePropertyChangedEvent("FireWallName");
            }
        }

        string _fireWallProtectionStatus;
        public string FireWallProtectionStatus
        {
            get
            {
                return _fireWallProtectionStatus;
            }
            set
            {
                _fireWallProtectionStatus = value;
                RaisePropertyChangedEvent("FireWallProtectionStatus");
            }
        }

        string _fireWallRecommandation;
        public string FireWallRecommandation
        {
            get
            {
                return _fireWallRecommandation;
            }
            set
            {
                _fireWallRecommandation = value;
                RaisePropertyChangedEvent("FireWallRecommandation");
            }
        }
        #endregion Firewall

        #region Constructor

        /// <summary>
        /// Registers this tool's fixed identifier in GlobalVariables.SubToolID when the view model
        /// is built, and hides the back option until a scan completes.
        /// </summary>
        public PCOptimizerSecurityAdvisorViewModel()
        {
            BackVisibility = false;
            GlobalVariables.SubToolID = new Guid("9979E533-F98C-407E-A877-B35B18FEB00E");
        }

        #endregion Constructor

        #region Properties

        bool _isExtended;
        public bool IsExtended
        {
            get { return _isExtended; }
            set { _isExtended = value; RaisePropertyChangedEvent("IsExtended"); }
        }

        bool _backVisibility;
        public bool BackVisibility
        {
            get
            {
                return _backVisibility;
            }
            set
            {
                _backVisibility = value;
                RaisePropertyChangedEvent("BackVisibility");
            }
        }

        #endregion Properties

        #region Command Binding

        /// <summary>
        /// Each read builds a new DelegateCommand around the handler; the scan and share commands
        /// work the same way.
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return new DelegateCommand(PerformBack);
            }
        }

        /// <summary>
        /// Hides the detail panels and the share and back options, but leaves the result texts and
        /// the shared summary as they are; the next scan overwrites them.
        /// </summary>
        protected void PerformBack()
        {
            DetailAntivirusScan = DetailAntiSpywareScan = DetailFireWallScan = false;
            ShareVisibility = IsExtended = false;
            BackVisibility = false;
        }
        public ICommand ScanNowCommand
        {
            get
            {
                return new DelegateCommand(ScanNow);
            }
        }

        /// <summary>
        /// Clears the extended view and every detail panel and disables input before the chain
        /// starts. If starting the first worker throws, the error is only logged and EnableDisable
        /// stays false, since only the firewall completion restores it.
        /// </summary>
        private void ScanNow()
        {
            try
            {
                EnableDisable = IsExtended = false;
                DetailAntivirusScan = DetailAntiSpywareScan = DetailFireWallScan = false;
                ScanAntivirus();
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), CommonUtility.GetSubscriptionCode(),
                    LoggingType.FILE, "System Security Advisor => bgworker_DoWork", "Security Advisor", ex);
            }
        }

        public ICommand ShareCommand
        {
            get
            {
                return new DelegateCommand(OpenSharePopup);
            }
        }

        private void OpenSharePopup()
        {
            try
            {
                // The popup gets the text of the last finished scan, or null if no scan has
                // finished yet.
                GlobalVariables.CurrentActionMsg = SecurityAdvisorResultShare;
                GlobalVariables.FacebookSharePopup.SharePopupOpenCommand.Execute(null);
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), CommonUtility.GetSubscriptionCode(), LoggingType.EXCEPTION, "Method : OpenSharePopup", "One Click View Model", ex);
            }
        }

        #endregion Command Binding

        #region Scan Methods

        #region Antivirus

        /// <summary>
        /// Handlers are attached before RunWorkerAsync, so the completion handler is in place for
        /// this run.
        /// </summary>
        private void ScanAntivirus()
        {
            AntivirusBackgroundWorkerScan = new BackgroundWorker();
            AntivirusBackgroundWorkerScan.DoWork += new DoWorkEventHandler(AntivirusBackgroundWorkerScan_DoWork);
            AntivirusBackgroundWorkerScan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(AntivirusBackgroundWorkerScan_Complete);
            AntivirusBackgroundWorkerScan.RunWorkerAsync();
        }

        private void AntivirusBackgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The process flag is raised on the worker thread inside DoWork, not before the
                // worker starts.
                ProcessAntiviruskScan = true;
                // When no antivirus is found, the name and update fields are cleared. Their
                // getters then fall back to the "not installed" texts.
                if (Utility.GetAntivirusInstalled())
                {
                    objAntiVirusDetail= Utility.GetAntivirusDetails();
                    // A display name X shows as "Name: X".
                    GetAntiVirusName = "Name: " + objAntiVirusDetail.AvDisplayName;
                    // The protection text comes from the product state, the update text from
                    // AvProductUptoDate.
                    GetProtectionStatus = objAntiVirusDetail.AvProductState;
                    if (objAntiVirusDetail.AvProductUptoDate == true)
                    {
                        GetUpDateStatus = "Updated Status:  Updated";
                    }
                    else
                    {
                        GetUpDateStatus = "Updated Status: Not Updated";
                    }
                }
                else
                {
                    // Sets all three to null. The protection text stays null because only the
                    // other two getters have fallbacks.
                    GetAntiVirusName = GetUpDateStatus = GetProtectionStatus = null;
                }
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), CommonUtility.GetSubscriptionCode(),
                    LoggingType.FILE, "System Security Advisor => bgworker_DoWork", "Security Advisor", ex);
            }
        }

        /// <summary>
        /// Runs after DoWork returns, also when DoWork logged an exception, so the spyware step
        /// always follows.
        /// </summary>
        private void AntivirusBackgroundWorkerScan_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessAntiviruskScan = false;
            DetailAntivirusScan = true;
            ScanAntiSpyware();
        }

        #endregion Antivirus

        #region Antispyware

        private void ScanAntiSpyware()
        {
            AntiSpywareBackgroundWorkerScan = new BackgroundWorker();
            AntiSpywareBackgroundWorkerScan.DoWork += new DoWorkEventHandler(AntiSpywareBackgroundWorkerScan_DoWork);
            AntiSpywareBackgroundWorkerScan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(AntiSpywareBackgroundWorkerScan_Complete);
            AntiSpywareBackgroundWorkerScan.RunWorkerAsync();
        }

        private void AntiSpywareBackgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ProcessAntiSpywarekScan = true;
                // Picks the spyware source by the exact OS string from Utility.GetOSVersion().
                // Only the XP path also stores the list on returnObj.
                if (Utility.GetOSVersion() == "Windows XP")
                {
                    spyDetails = returnObj.GetspywareList = center.GetAntiSpywareSoftwareInstalled();
                }
                else
                {
                    spyDetails = center.GetSpyWareDetails();
                }

                if (spyDetails.Count > 0)
                {
                    // Only the first entry is used, because both branches break. For example, with
                    // two entries where the first is not up to date, the result reads Disabled
                    // whatever the second holds.
                    foreach (var element in spyDetails)
                    {
                        AllSpyWareName = "Name: " + element.SpyDisplayName;
                        if (element.AvProductUptoDate == true)
                        {
                            SpywareRecommendation = "Protection Status: Enable";
                            sRecommendation = "Recommendation : None";
                            break;
                        }
                        else
                        {
                            SpywareRecommendation = "Protection Status: Disabled";
                            sRecommendation = "Recommendation : Please Enable Spyware";
                            break;
                        }
                    }
                }
                else
                {
                    // An empty list gives the not-found texts.
                    AllSpyWareName = "Name:  Not Found";
                    SpywareRecommendation = "Protection Status: None";
                    sRecommendation = "Recommendation: Please install an AntiSpyware for better security";
                }

            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), CommonUtility.GetSubscriptionCode(),
                    LoggingType.FILE, "System Security Advisor => AntiSpywareBackgroundWorkerScan_DoWork", "Security Advisor", ex);
            }
            // Runs after the try, even after a logged exception, so this step takes at least one
            // second before its completion handler runs.
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Marks the spyware panel done and starts the firewall step, the last in the chain.
        /// </summary>
        private void AntiSpywareBackgroundWorkerScan_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessAntiSpywarekScan = false;
            DetailAntiSpywareScan = true;
            FirewallScan();
        }

        #endregion Antispyware

        #region Firewall

        private void FirewallScan()
        {
            FireWallBackgroundWorkerScan = new BackgroundWorker();
            FireWallBackgroundWorkerScan.DoWork += new DoWorkEventHandler(FireWallBackgroundWorkerScan_DoWork);
            FireWallBackgroundWorkerScan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FireWallBackgroundWorkerScan_Complete);
            FireWallBackgroundWorkerScan.RunWorkerAsync();
        }

        private void FireWallBackgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ProcesFireWallScan = true;
                // Unlike the spyware step, the firewall list comes from one source on every OS.
                fireWallDeatils = center.GetInstalledFireWallDetails();

                if (fireWallDeatils.Count > 0)
                {
                    // As with spyware, both branches break, so only the first firewall in the list
                    // is reported.
                    foreach (var element in fireWallDeatils)
                    {
                        FireWallName = element.FwDisplayName;
                        // FwProtectionType is compared with the Enabled member of FwProtectionTypes.
                        // Any other value is reported as disabled.
                        if (element.FwProtectionType == (int)Security.FwProtectionTypes.Enabled)
                        {
                            FireWallProtectionStatus = "Protection Status: Enable";
                            FireWallRecommandation = "Recommendation Status: None";
                            break;
                        }
                        else
                        {
                            FireWallProtectionStatus = "Protection Status: Disable";
                            FireWallRecommandation = "Recommendation: Please enable firewall for better Security";
                            break;
                        }
                    }
                }
                else
                {
                    // An empty list gives the not-found texts, with the "Name:" prefix that the
                    // found case lacks.
                    FireWallName = "Name:  Not Found";
                    FireWallProtectionStatus = "Protection Status: None";
                    FireWallRecommandation = "Recommendation: Please install firewall for better security";
                }
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(), CommonUtility.GetSubscriptionCode(),
                    LoggingType.FILE, "System Security Advisor => FireWallBackgroundWorkerScan_DoWork", "Security Advisor", ex);
            }
            // Same one-second minimum as the spyware step; it also runs after a logged exception.
            Thread.Sleep(1000);
        }

        private void FireWallBackgroundWorkerScan_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears all three process flags, not just the firewall one, so no progress state is
            // left set after a run.
            ProcessAntiviruskScan = false;
            ProcessAntiSpywarekScan = false;
            ProcesFireWallScan = false;
            DetailFireWallScan = true;
            ShareVisibility = true;
            BackVisibility = true;
            EnableDisable = true;
            // Joins the three names with commas. With no antivirus and nothing found it reads
            // "Antivirus Antivirus Not Installed.,Antispyware Name:  Not Found,Firewall Name:  Not
            // Found".
            SecurityAdvisorResultShare = "Antivirus " + GetAntiVirusName + "," + "Antispyware " + AllSpyWareName +
                     "," + "Firewall " + FireWallName;           
            // Posts the same text under the SystemSecurityAdvisor tool id. The text is rebuilt
            // from the properties rather than read from SecurityAdvisorResultShare.
            GlobalVariables.PostUserActionResult((int)lorraFenToolID.SystemSecurityAdvisor, "Antivirus " + GetAntiVirusName + "," + "Antispyware " + AllSpyWareName +
                    "," + "Firewall " + FireWallName, "Security Advisor", "");
        }
        #endregion Firewall

        #endregion Scan Methods
    }
}
