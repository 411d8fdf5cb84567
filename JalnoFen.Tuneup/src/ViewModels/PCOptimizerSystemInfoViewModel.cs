/*
 * Runs a five-step system and security check and exposes its results as bindable text.
 * ScanNowCommand disables the UI and starts a chain of BackgroundWorkers run strictly one after
 * another: uptime, OS and user; monitor, directories, memory and CPU; antivirus; antispyware;
 * firewall. Each DoWork fills bound properties and catches its own exceptions. Each Complete
 * handler clears the Process flags, sets its step's Detail flag and starts the next worker, so an
 * exception inside a step does not stop the chain. The last handler re-enables the UI, shows share
 * and back, and stores a summary in the static SecurityAdvisorResultShare for ShareCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using JalnoFen.Common.BaseClasses;
using JalnoFen.Common.Command;
using JalnoFen.Common.Utility;
using JalnoFen.Logging;
using JalnoFen.Tuneup.Common;
using JalnoFen.Tuneup.Models;
using System.Windows.Forms;

namespace JalnoFen.Tuneup.ViewModels
{
    public class PCOptimizerSystemInfoViewModel : ViewModelBase
    {
        #region Private Variables
        /// <summary>
        /// Static, so every instance shares it. Only the final firewall Complete handler writes it
        /// and OpenSharePopup reads it, so it stays null until some instance finishes a scan.
        /// </summary>
        public static string SecurityAdvisorResultShare;
        private bool _ShareVisibility;
        private string _SystemMonitorSize;
        private string _SystemDirectory;
        private string _MachineName;
        private string _Memory;
        private string _OSOpened;
        private string _OSVersion;
        private string _OSVersionNumber;
        private string _UserName;
        private string _UserDomainName;
        private string _CPUName;
        /// <summary>
        /// ProcessAntiviruskScan, ProcessAntiSpywarekScan and ProcesFireWallScan are set true when
        /// their DoWork starts. Each Complete handler clears the Process flags and sets its own
        /// step's Detail flag to true.
        /// </summary>
        private bool _detailAntivirusScan;
        private bool _processAntiviruskScan;
        private string _getAntiVirusName;
        private string _getProtectionStatus;
        private string _getUpDateStatus;
        private bool _detailAntiSpywareScan;
        private bool _detailHarwareScan;
        private bool _detailSoftwareScan;
        private bool _processAntiSpywarekScan;
        private bool _processHardwareScan;
        private bool _processSoftwareScan;
        private string _allSpyWareName;
        private string _spywareRecommendation;
        private string _sRecommendation;
        private bool _detailFireWallScan;
        private bool _procesFireWallScan;
        private string _fireWallName;
        private string _fireWallProtectionStatus;
        private string _fireWallRecommandation;
        /// <summary>
        /// Only the Windows XP branch of the antispyware step fills returnObj, and spyDetails with it.
        /// </summary>
        private SecurityAdvisorModel returnObj = new SecurityAdvisorModel();
        /// <summary>
        /// Replaced on every antispyware step by the list from center; only its first entry is
        /// shown.
        /// </summary>
        private List<SpyWareDetails> spyDetails = new List<SpyWareDetails>();

        /// <summary>
        /// Replaced on every firewall step; as with spyDetails, only the first entry decides the
        /// shown texts.
        /// </summary>
        private List<FireWallDetails> fireWallDeatils = new List<FireWallDetails>();
        /// <summary>
        /// Holds the last detected antivirus details. The no-antivirus branch clears the texts but
        /// leaves this object as it was.
        /// </summary>
        private AntiVirusDetails objAntiVirusDetail = new AntiVirusDetails();
        public SpyWareDetails SpyDetails { get; set; }
        public List<FireWallDetails> FireWallList { get; set; }
        /// <summary>
        /// Starts true. ScanNow sets it false and only the firewall step's Complete handler sets it
        /// back to true, so it stays false for the whole chain.
        /// </summary>
        private bool _enableDisable = true;
        #endregion
        #region Public Properties

        /// <summary>
        /// Set true only when the whole chain has finished. ScanNow does not clear it; PerformBack
        /// does.
        /// </summary>
        public bool ShareVisibility
        {
            get
            { return _ShareVisibility; }
            set
            {
                _ShareVisibility = value;
                RaisePropertyChangedEvent("ShareVisibility");
            }
        }

        public bool EnableDisable
        {
            get
            { return _enableDisable; }
            set
            {
                _enableDisable = value;
                RaisePropertyChangedEvent("EnableDisable");
            }
        }

        public string SystemMonitorSize
        {
            get
            { return _SystemMonitorSize; }
            set
            {
                _SystemMonitorSize = value;
                RaisePropertyChangedEvent("SystemMonitorSize");
            }
        }

        public string SystemDirectory
        {
            get
            { return _SystemDirectory; }
            set
            {
                _SystemDirectory = value;
                RaisePropertyChangedEvent("SystemDirectory");
            }
        }

        public string MachineName
        {
            get
            { return _MachineName; }
            set
            {
                _MachineName = value;
                RaisePropertyChangedEvent("MachineName");
            }
        }

        public string Memory
        {
            get
            { return _Memory; }
            set
            {
                _Memory = value;
                RaisePropertyChangedEvent("Memory");
            }
        }

        public string OSOpened
        {
            get
            { return _OSOpened; }
            set
            {
                _OSOpened = value;
                RaisePropertyChangedEvent("OSOpened");
            }
        }

        public string OSVersion
        {
            get
            { return _OSVersion; }
            set
            {
                _OSVersion = value;
                RaisePropertyChangedEvent("OSVersion");
            }
        }

        public string OSVersionNumber
        {
            get
            { return _OSVersionNumber; }
            set
            {
                _OSVersionNumber = value;
                RaisePropertyChangedEvent("OSVersionNumber");
            }
        }

        public string UserName
        {
            get
            { return _UserName; }
            set
            {
                _UserName = value;
                RaisePropertyChangedEvent("UserName");
            }
        }

        public string UserDomainName
        {
            get
            { return _UserDomainName; }
            set
            {
                _UserDomainName = value;
                RaisePropertyChangedEvent("UserDomainName");
            }
        }

        public string CPUName
        {
            get
            { return _CPUName; }
            set
            {
                _CPUName = value;
                RaisePropertyChangedEvent("CPUName");
            }
        }

        public bool DetailAntivirusScan
        {
            get { return _detailAntivirusScan; }
            set
            {
                _detailAntivirusScan = value;
                RaisePropertyChangedEvent("DetailAntivirusScan");
            }
        }

        public bool ProcessAntiviruskScan
        {
            get { return _processAntiviruskScan; }
            set
            {
                _processAntiviruskScan = value;
                RaisePropertyChangedEvent("ProcessAntiviruskScan");
            }
        }

        public string GetAntiVirusName
        {

            get
            {
                // Null or empty reads back as the fallback text. So when an antivirus step finds
                // none and clears the name, a message still shows, and that fallback also goes
                // into the summary built after the firewall step.
                if (!String.IsNullOrEmpty(_getAntiVirusName))
                {
                    return _getAntiVirusName;
                }
                else
                {
                    return "Antivirus Not Installed.";
                }
            }

            set
            {
                _getAntiVirusName = value;
                RaisePropertyChangedEvent("GetAntiVirusName");
            }
        }

        public string GetProtectionStatus
        {
            // Unlike the name and update texts, this one has no fallback, so it reads null when no
            // antivirus is found.
            get { return _getProtectionStatus; }
            set
            {
                _getProtectionStatus = value;
                RaisePropertyChangedEvent("GetProtectionStatus");
            }
        }

        public string GetUpDateStatus
        {
            get
            {
                // Same rule as the name: null or empty returns the install prompt instead.
                if (!String.IsNullOrEmpty(_getUpDateStatus))
                {
                    return _getUpDateStatus;
                }
                else
                {
                    return "No Antivirus installed on this system. Please install an Antivirus.";
                }
            }

            set
            {
                _getUpDateStatus = value;
                RaisePropertyChangedEvent("GetUpDateStatus");
            }
        }

        public bool DetailAntiSpywareScan
        {
            get { return _detailAntiSpywareScan; }
            set
            {
                _detailAntiSpywareScan = value;
                RaisePropertyChangedEvent("DetailAntiSpywareScan");
            }
        }

        public bool DetailHarwareScan
        {
            get { return _detailHarwareScan; }
            set
            {
                _detailHarwareScan = value;
                RaisePropertyChangedEvent("DetailHarwareScan");
            }
        }

        public bool DetailSoftwareScan
        {
            get { return _detailSoftwareScan; }
            set
            {
                _detailSoftwareScan = value;
                RaisePropertyChangedEvent("DetailSoftwareScan");
            }
        }

        public bool ProcessAntiSpywarekScan
        {
            get { return _processAntiSpywarekScan; }
            set
            {
                _processAntiSpywarekScan = value;
                RaisePropertyChangedEvent("ProcessAntiSpywarekScan");
            }
        }

        public bool ProcessHadwareScan
        {
            get { return _processHardwareScan; }
            set
            {
                _processHardwareScan = value;
                RaisePropertyChangedEvent("ProcessHadwareScan");
            }
        }

        public bool ProcessSoftwareScan
        {
            get { return _processSoftwareScan; }
            set
            {
                _processSoftwareScan = value;
                RaisePropertyChangedEvent("ProcessSoftwareScan");
            }
        }

        public string AllSpyWareName
        {
            get { return _allSpyWareName; }
            set
            {
                _allSpyWareName = value;
                RaisePropertyChangedEvent("AllSpyWareName");
            }
        }

        public string SpywareRecommendation
        {
            get { return _spywareRecommendation; }
            set
            {
                _spywareRecommendation = value;
                RaisePropertyChangedEvent("SpywareRecommendation");
            }
        }
        /// <summary>
        /// Carries the antispyware recommendation line, while SpywareRecommendation carries its
        /// protection status line.
        /// </summary>
        public string sRecommendation
        {
            get { return _sRecommendation; }
            set
            {
                _sRecommendation = value;
                RaisePropertyChangedEvent("sRecommendation");
            }
        }

        public bool DetailFireWallScan
        {
            get { return _detailFireWallScan; }
            set
            {
                _detailFireWallScan = value;
                RaisePropertyChangedEvent("DetailFireWallScan");
            }
        }

        public bool ProcesFireWallScan
        {
            get { return _procesFireWallScan; }
            set
            {
                _procesFireWallScan = value;
                RaisePropertyChangedEvent("ProcesFireWallScan");
            }
        }

        public string FireWallName
        {
            get { return _fireWallName; }
            set
            {
                _fireWallName = value;
                RaisePropertyChangedEvent("FireWallName");
            }
        }

        public string FireWallProtectionStatus
        {
            get { return _fireWallProtectionStatus; }
            set
            {
                _fireWallProtectionStatus = value;
                RaisePropertyChangedEvent("FireWallProtectionStatus");
            }
        }

        public string FireWallRecommandation
        {
            get { return _fireWallRecommandation; }
            set
            {
                _fireWallRecommandation = value;
                RaisePropertyChangedEvent("FireWallRecommandation");
            }

        }

        /// <summary>
        /// Each construction overwrites GlobalVariables.SubToolID with the same fixed Guid and
        /// hides the back button until a scan has finished.
        /// </summary>
        public PCOptimizerSystemInfoViewModel()
        {
            BackVisibility = false;
            GlobalVariables.SubToolID = new Guid("9979e533-f98c-407e-a877-b35b18feb00e");
        }

        /// <summary>
        /// Cleared by both ScanNow and PerformBack.
        /// </summary>
        private bool _isExtended;

        public bool IsExtended
        {
            get
            { return _isExtended; }
            set
            {
                _isExtended = value;
                RaisePropertyChangedEvent("IsExtended");
            }
        }

        private bool _backVisibility;

        public bool BackVisibility
        {
            get
            { return _backVisibility; }
            set
            {
                _backVisibility = value;
                RaisePropertyChangedEvent("BackVisibility");
            }
        }

        /// <summary>
        /// A new DelegateCommand is built on every read of this property; ScanNowCommand and
        /// ShareCommand do the same.
        /// </summary>
        public ICommand BackCommand
        {
            get { return new DelegateCommand(PerformBack); }
        }

        /// <summary>
        /// Hides all five result sections plus the share button, extended state and back button.
        /// The result texts stay until the next scan overwrites them, and EnableDisable is left as
        /// it is.
        /// </summary>
        protected void PerformBack()
        {
            DetailAntivirusScan = DetailAntiSpywareScan = DetailFireWallScan = DetailHarwareScan = DetailSoftwareScan = false;
            ShareVisibility = IsExtended = false;
            BackVisibility = false;
        }

        #endregion

        #region Commands
        public ICommand ScanNowCommand
        {
            get { return new DelegateCommand(ScanNow); }
        }

        /// <summary>
        /// Only the setup and the first RunWorkerAsync run inside this try. Later steps run after
        /// this returns, so their failures are handled in their own DoWork handlers, not here.
        /// </summary>
        private void ScanNow()
        {
            try
            {
                EnableDisable = IsExtended = false;
                DetailAntivirusScan = DetailAntiSpywareScan = DetailFireWallScan = DetailSoftwareScan = DetailHarwareScan = false;
                ScanSoftware();
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(),
             CommonUtility.GetSubscriptionCode(),
             LoggingType.Exception,
             "System Security Advisor => bgworker_DoWork",
             "Security Advisor", ex);
            }
        }
        #endregion

        #region Internal Methods
        private BackgroundWorker SoftwareBackgroundWorkerScan;
        /// <summary>
        /// A fresh worker is created on every scan and replaces the field. RunWorkerCompleted is
        /// raised through the synchronization context captured at RunWorkerAsync. So when ScanNow
        /// runs on the UI thread, this Complete handler and every later step started from one run
        /// there too.
        /// </summary>
        private void ScanSoftware()
        {
            SoftwareBackgroundWorkerScan = new BackgroundWorker();
            SoftwareBackgroundWorkerScan.DoWork += SoftwareBackgroundWorkerScan_DoWork;
            SoftwareBackgroundWorkerScan.RunWorkerCompleted += SoftwareBackgroundWorkerScan_Complete;
            SoftwareBackgroundWorkerScan.RunWorkerAsync();
        }
        private void SoftwareBackgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // TickCount is milliseconds since the system started; read unsigned, it counts on
                // past 24.9 days to 49.7. Integer division truncates, so 5,400,000 ms gives 90 and
                // 119,999 ms gives 1.
                uint now = (uint)Environment.TickCount;
                uint minutes = (now / 1000 / 60);
                OSOpened = "OS Opened From: " + minutes.ToString() + "  Minute(s)";
                // Environment.OSVersion.ToString() gives the platform name with the version and
                // any service pack, while Version.ToString() gives only the dotted
                // major.minor.build.revision numbers.
                OSVersion = "OS-Version: " + Environment.OSVersion.ToString();
                OSVersionNumber = "OS-Version Number: " + Environment.OSVersion.Version.ToString();
                UserName = "User Name: " + Environment.UserName;
                UserDomainName = "User Domain Name: " + Environment.UserDomainName;
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(),
                CommonUtility.GetSubscriptionCode(),
                LoggingType.Exception,
                "System Security Advisor => bgworker_DoWork",
                "Security Advisor", ex);
            }
        }
        /// <summary>
        /// DoWork catches its own exceptions and e is not inspected, so this runs after every
        /// software step, failed or not. It shows the software results and starts the hardware
        /// step.
        /// </summary>
        private void SoftwareBackgroundWorkerScan_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessAntiSpywarekScan = false;
            ProcessHadwareScan = false;
            ProcesFireWallScan = false;
            ProcessAntiviruskScan = false;
            DetailSoftwareScan = true;
            //Scan Hardware
            ScanHardware();          
        }

        private BackgroundWorker HardwareBackgroundWorkerScan;
        private void ScanHardware()
        {
            HardwareBackgroundWorkerScan = new BackgroundWorker();
            HardwareBackgroundWorkerScan.DoWork += HardwareBackgroundWorkerScan_DoWork;
            HardwareBackgroundWorkerScan.RunWorkerCompleted += HardwareBackgroundWorkerScan_Complete;
            HardwareBackgroundWorkerScan.RunWorkerAsync();
        }
        /// <summary>
        /// The empty catch drops any exception without logging. The reads run in order, so one that
        /// throws leaves itself and every later property holding the values from the previous scan.
        /// </summary>
        private void HardwareBackgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                SystemMonitorSize = "Monitor Size: " + SystemInformation.PrimaryMonitorSize.ToString();
                SystemDirectory = "System Directory: " + Environment.SystemDirectory;
                MachineName = "Machine Name: " + Environment.MachineName;
                // The machine's physical memory, in GB.
                Memory = "Memory: " + new CommonUtility().ConvertSize(new ComputerInfo().TotalPhysicalMemory, "GB");
                // OpenSubKey returns null when the key is absent, so the next line throws and the
                // catch leaves CPUName unchanged. A missing value instead gives null from
                // GetValue, and the text becomes just "CPU: ".
                RegistryKey processor = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
                CPUName = "CPU: " + (string)processor.GetValue("ProcessorNameString");
                processor.Close();
            }
            catch (Exception ex)
            {
            }
            // Holds the worker one more second, so this step takes at least a second before its
            // Complete handler runs; the antispyware and firewall steps do the same.
            Thread.Sleep(1000);
        }
        /// <summary>
        /// Shows the hardware results and starts the antivirus step.
        /// </summary>
        private void HardwareBackgroundWorkerScan_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessSoftwareScan = false;
            ProcessAntiSpywarekScan = false;
            ProcesFireWallScan = false;
            ProcessAntiviruskScan = false;
            DetailHarwareScan = true;
            //Scan Antivirus
            ScanAntivirus();
        }

        public ICommand ShareCommand
        {
            get { return new DelegateCommand(OpenSharePopup); }
        }

        /// <summary>
        /// Passes the static summary to the share popup through GlobalVariables.CurrentActionMsg
        /// before opening it; before any scan has finished that summary is null. Exceptions here
        /// are logged at Error level rather than Exception.
        /// </summary>
        private void OpenSharePopup()
        {
            try
            {
                GlobalVariables.CurrentActionMsg = SecurityAdvisorResultShare;
                GlobalVariables.FacebookSharePopup.SharePopupOpenCommand.Execute(null);
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(),
                CommonUtility.GetSubscriptionCode(),
                LoggingType.Error,
                "Method : OpenSharePopup",
                "One Click View Model", ex);
            }
        }

        /// <summary>
        /// Same pattern as the other steps: a new worker per run, stored in the field below.
        /// </summary>
        private void ScanAntivirus()
        {
            AntivirusBackgroundWorkerScan = new BackgroundWorker();
            AntivirusBackgroundWorkerScan.DoWork += AntivirusBackgroundWorkerScan_DoWork;
            AntivirusBackgroundWorkerScan.RunWorkerCompleted += AntivirusBackgroundWorkerScan_Complete;
            AntivirusBackgroundWorkerScan.RunWorkerAsync();

        }

        private BackgroundWorker AntivirusBackgroundWorkerScan;
        /// <summary>
        /// One Security instance per view model, used by both the antispyware and the firewall
        /// step.
        /// </summary>
        Security center = new Security();
        /// <summary>
        /// When no antivirus is detected, the texts are cleared and the name and update-status
        /// getters fall back to their default texts.
        /// </summary>
        private void AntivirusBackgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Set from the worker thread; the Complete handler clears it again.
                ProcessAntiviruskScan = true;
                if (Utility.GetAntivirusInstalled())
                {
                    objAntiVirusDetail = Utility.GetAntivirusDetails();
                    GetAntiVirusName = "Name: " + objAntiVirusDetail.AvDisplayName;
                    // The protection text comes from the product state, the update text from
                    // AvProductUptoDate.
                    GetProtectionStatus = objAntiVirusDetail.AvProductState;
                    if (objAntiVirusDetail.AvProductUptoDate)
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
                    // The chained assignment runs right to left, and each link passes on the
                    // assigned null rather than what the getter returns. So all three fields hold
                    // null, and each setter raises its own notification.
                    GetAntiVirusName = GetUpDateStatus = GetProtectionStatus = null;
                }

            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(),
                CommonUtility.GetSubscriptionCode(),
                LoggingType.Exception,
                "System Security Advisor => bgworker_DoWork",
                "Security Advisor", ex);
            }
        }

        /// <summary>
        /// Shows the antivirus results and starts the antispyware step.
        /// </summary>
        private void AntivirusBackgroundWorkerScan_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessSoftwareScan = false;
            ProcessHadwareScan = false;
            ProcesFireWallScan = false;
            ProcessAntiviruskScan = false;
            DetailAntivirusScan = true;
            //Scan Antispyware
            ScanAntiSpyware();
        }
        private BackgroundWorker AntiSpywareBackgroundWorkerScan;
        private void ScanAntiSpyware()
        {
            AntiSpywareBackgroundWorkerScan = new BackgroundWorker();
            AntiSpywareBackgroundWorkerScan.DoWork += AntiSpywareBackgroundWorkerScan_DoWork;
            AntiSpywareBackgroundWorkerScan.RunWorkerCompleted += AntiSpywareBackgroundWorkerScan_Complete;
            AntiSpywareBackgroundWorkerScan.RunWorkerAsync();
        }

        private void AntiSpywareBackgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ProcessAntiSpywarekScan = true;
                // Compares against the exact string "Windows XP" returned by Utility.GetOSVersion.
                if (Utility.GetOSVersion() == "Windows XP")
                {
                    spyDetails = returnObj.GetspywareList = center.GetAntiSpywareSoftwareInstalled();
                }
                else
                {
                    spyDetails = center.GetSpyWareDetails();
                }
                // Both branches of the loop break, so only the first entry ever sets the three
                // texts; with two products listed, the second is ignored. An empty list gives the
                // Not Found texts instead.
                if (spyDetails.Count > 0)
                {
                    foreach (SpyWareDetails spy in spyDetails)
                    {
                        AllSpyWareName = "Name: " + spy.SpyDisplayName;
                        if (spy.AvProductUptoDate)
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
                    AllSpyWareName = "Name:  Not Found";
                    SpywareRecommendation = "Protection Status: None";
                    sRecommendation = "Recommendation: Please install an AntiSpyware for better security";
                }
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(),
                CommonUtility.GetSubscriptionCode(),
                LoggingType.Exception,
                "System Security Advisor => AntiSpywareBackgroundWorkerScan_DoWork",
                "Security Advisor", ex);
            }
            // Any exception here is logged. The step still completes, and the scan chain
            // continues to the firewall step.
            Thread.Sleep(1000);
        }
        /// <summary>
        /// Shows the antispyware results and starts the firewall step.
        /// </summary>
        private void AntiSpywareBackgroundWorkerScan_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessSoftwareScan = false;
            ProcessAntiSpywarekScan = false;
            ProcessHadwareScan = false;
            ProcessAntiviruskScan = false;
            DetailAntiSpywareScan = true;
            //Scan Firewall
            FirewallScan();

        }

        private BackgroundWorker FireWallBackgroundWorkerScan;
        /// <summary>
        /// Starts the last step with a new worker stored in the field above.
        /// </summary>
        private void FirewallScan()
        {
            FireWallBackgroundWorkerScan = new BackgroundWorker();
            FireWallBackgroundWorkerScan.DoWork += FireWallBackgroundWorkerScan_DoWork;
            FireWallBackgroundWorkerScan.RunWorkerCompleted += FireWallBackgroundWorkerScan_Complete;
            FireWallBackgroundWorkerScan.RunWorkerAsync();

        }
        private void FireWallBackgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ProcesFireWallScan = true;
                // If this call throws, the catch below logs it and the fields keep the values from
                // the previous scan.
                fireWallDeatils = center.GetInstalledFireWallDetails();
                // As in the antispyware step, both loop branches break, so only the first firewall
                // in the list decides the name, status and recommendation.
                if (fireWallDeatils.Count > 0)
                {
                    foreach (FireWallDetails firewall in fireWallDeatils)
                    {
                        // This is the bare display name. Only the not-found branch adds the
                        // "Name:" prefix, and the difference carries into the summary built
                        // afterwards.
                        FireWallName = firewall.FwDisplayName;
                        // Only Enabled counts as enabled; any other value, including Disabled, is
                        // reported as disabled.
                        if (firewall.FwProtectionType == (int)Security.FwProtectionTypes.Enabled)
                        {
                            FireWallProtectionStatus = "Protection Status: Enable";
                            FireWallRecommandation = "Recommendation: None";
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
                    FireWallName = "Name:  Not Found";
                    FireWallProtectionStatus = "Protection Status: None";
                    FireWallRecommandation = "Recommendation: Please install firewall for better security";
                }
            }
            catch (Exception ex)
            {
                HandleException.HandleExceptionLog(Guid.NewGuid(),
                CommonUtility.GetSubscriptionCode(),
                LoggingType.Exception,
                "System Security Advisor => FireWallBackgroundWorkerScan_DoWork",
                "Security Advisor", ex);
            }
            Thread.Sleep(1000);
        }
        /// <summary>
        /// Last link of the chain: clears every Process flag, shows the firewall results, turns on
        /// share and back, and re-enables the UI before building the summary.
        /// </summary>
        private void FireWallBackgroundWorkerScan_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessAntiviruskScan = false;
            ProcessAntiSpywarekScan = false;
            ProcessSoftwareScan = false;
            ProcessHadwareScan = false;
            ProcesFireWallScan = false;
            DetailFireWallScan = true;
            ShareVisibility = true;
            BackVisibility = true;
            EnableDisable = true;
            // Built from the getters, so the antivirus fallback applies. Antivirus "Name: A",
            // antispyware "Name: B" and firewall "C" give "Antivirus Name: A,Antispyware Name:
            // B,Firewall C". With no antivirus the first part reads "Antivirus Antivirus Not
            // Installed.".
            SecurityAdvisorResultShare = "Antivirus " + GetAntiVirusName + ",Antispyware " + AllSpyWareName + ",Firewall " + FireWallName;
            // The same summary text is posted through GlobalVariables.PostUserActionResult under
            // the name Security Advisor.
            GlobalVariables.PostUserActionResult(1, "Antivirus " + GetAntiVirusName + ",Antispyware " + AllSpyWareName + ",Firewall " + FireWallName, "Security Advisor", "");
        }
        #endregion
    }
}
