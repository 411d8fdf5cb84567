/*
 * Groups helpers that report the OS version and process bitness, run command-line tools, read and
 * write registry values under a chosen hive, and create a System Restore point through WMI. The
 * restore-point path is the only one built on instance methods. AsyncCreateRestorePoint starts a
 * BackgroundWorker whose DoWork calls CreateRestorePoint on a pool thread, and that worker is held
 * in a static field shared by all instances. The registry helpers map the RegKeyRoot enum to a
 * Registry hive, but each helper supports a different set of hives. Failures while launching tools
 * or creating a restore point in the background are caught and discarded, so callers get no error.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.IO;
using System.Reflection;
using System.Windows;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using System.Management;
using System.Windows.Threading;
using System.Diagnostics;


namespace MaxOptimizerNotification.Common.InternetOptimizer
{
    public class InternetOptimizerFunctions
    {
        private string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString());
        /// <summary>
        /// Static, so every instance shares one worker reference; each AsyncCreateRestorePoint call
        /// replaces it with a new worker, and a worker already running is neither cancelled nor
        /// awaited.
        /// </summary>
        private static BackgroundWorker _RestoreAsyncBackgroundWorker;

        #region System Information Optimize operation

        /// <summary>
        /// Returns the folder holding the executing assembly's file, taken from its Location path;
        /// CurrentAssemblyLocation returns the full file path instead.
        /// </summary>
        public static string CurrentDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static string GetOSVersion()
        {
            int MajorVersion = System.Environment.OSVersion.Version.Major;


            // Only the major and minor numbers are used: major 5 gives Windows XP, and major 6 is
            // split by minor (0 Vista, 1 Windows 7, any other minor such as 2 gives the
            // catch-all). Every other major gives Unknown. For example, 6.1 reaches case 6, then
            // case 1, and returns Windows 7.
            switch (MajorVersion)
            {
                case 5:
                    return "Windows XP";

                case 6:
                    switch (System.Environment.OSVersion.Version.Minor)
                    {
                        case 0:
                            return "Windows Vista";
                        case 1:
                            return "Windows 7";
                        default:
                            return "Windows Vista & above";
                    }
                default:
                    return "Unknown";
            }
        }

        public static string CurrentAssemblyLocation()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().Location;
        }

        public static string GetCurrentUserName()
        {
            // Reads this process's USERNAME environment variable, so the result is null when the
            // variable is not set.
            return System.Environment.GetEnvironmentVariable("USERNAME");
        }

        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static string getProcessorVersion()
        {
            // Pointer size reflects the running process, not the OS: 8 bytes means a 64-bit
            // process, so a 32-bit process on 64-bit Windows reports 32 bit.
            if (Marshal.SizeOf(typeof(IntPtr)) == 8)
                return "64 bit";
            else
                return "32 bit";
        }

        /// <summary>
        /// Runs a tool hidden and blocks the caller until it exits, reading its output and
        /// discarding it. Any exception, such as one for a missing executable, is swallowed, so the
        /// caller cannot tell whether the tool ran.
        /// </summary>
        public static void LaunchCommandLineApp(string pro, string arg)
        {
            ProcessStartInfo ProcessInfo = new ProcessStartInfo();
            ProcessInfo.CreateNoWindow = true;
            // UseShellExecute must be false for output redirection to be allowed, and it makes
            // FileName start directly rather than through the shell.
            ProcessInfo.UseShellExecute = false;
            ProcessInfo.FileName = pro;
            // Output is redirected, so nothing the tool prints reaches a console.
            ProcessInfo.RedirectStandardOutput = true;
            ProcessInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            ProcessInfo.Arguments = arg;
            try
            {
                using (Process process = Process.Start(ProcessInfo))
                {
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    // The output is read to its end first, so the tool never blocks on a full pipe.
                    process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Works like LaunchCommandLineApp but shows a normal window and does not redirect output,
        /// so the tool writes to its own console. The caller still blocks until the tool exits, and
        /// start failures are still discarded.
        /// </summary>
        public static void LaunchCommandLineAppXP(string pro, string arg)
        {
            ProcessStartInfo ProcessInfo = new ProcessStartInfo();
            ProcessInfo.CreateNoWindow = false;
            ProcessInfo.UseShellExecute = false;
            ProcessInfo.FileName = pro;
            ProcessInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            ProcessInfo.Arguments = arg;
            try
            {
                using (Process process = Process.Start(ProcessInfo))
                {
                    process.WaitForExit();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Returns at once. The description travels as the worker argument to DoWork, which runs
        /// CreateRestorePoint on a thread-pool thread.
        /// </summary>
        public void AsyncCreateRestorePoint(string description)
        {
            _RestoreAsyncBackgroundWorker = new BackgroundWorker();
            _RestoreAsyncBackgroundWorker.WorkerSupportsCancellation = true;
            _RestoreAsyncBackgroundWorker.DoWork +=
                     new DoWorkEventHandler(_RestoreAsyncBackgroundWorker_DoWork);
            _RestoreAsyncBackgroundWorker.RunWorkerCompleted +=
                     new RunWorkerCompletedEventHandler(_RestoreAsyncBackgroundWorker_RunWorkerCompleted);
            _RestoreAsyncBackgroundWorker.RunWorkerAsync(description);
        }

        void _RestoreAsyncBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // e.Argument is the description passed to RunWorkerAsync. A null description makes
                // ToString throw, and that exception is caught here like any WMI failure, so
                // RunWorkerCompleted receives no Error from these failures.
                CreateRestorePoint(e.Argument.ToString());
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Does nothing, so neither completion nor outcome is reported back to the caller.
        /// </summary>
        void _RestoreAsyncBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Selects the hive for the registry helpers. Each helper supports a different set of
        /// values, and an unsupported value leads to a no-op or a default result rather than an
        /// exception.
        /// </summary>
        public enum RegKeyRoot
        {
            LocalMachine,
            CurrentUser,
            CurrentConfig,
            Users,
            Root,
        }

        /// <summary>
        /// this function update registry key based on the supplied arguments.
        /// </summary>
        public static void UpdateRegistryKey(string RegKey, string SubKey, string RegValue,
                                             RegKeyRoot regkeyroot, RegistryValueKind regValKind)
        {
            // CreateSubKey opens the key for writing, or creates it along with any missing
            // intermediate keys, and SetValue then writes the named value with the given kind;
            // using closes the handle before return. A string that cannot be converted to the
            // kind, such as abc for DWord, makes SetValue throw, and nothing here catches it.
            RegistryKey regkey;
            switch (regkeyroot)
            {
                case RegKeyRoot.Root:
                    using (regkey = Registry.ClassesRoot.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                case RegKeyRoot.CurrentUser:
                    using (regkey = Registry.CurrentUser.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                case RegKeyRoot.CurrentConfig:
                    using (regkey = Registry.CurrentConfig.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                case RegKeyRoot.LocalMachine:
                    using (regkey = Registry.LocalMachine.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                case RegKeyRoot.Users:
                    using (regkey = Registry.Users.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// this function update registry key based on the supplied arguments.
        /// </summary>
        public static void UpdateRegistryKey(string RegKey, string SubKey, string[] RegValue,
                                             RegKeyRoot regkeyroot, RegistryValueKind regValKind)
        {
            // Writes a string array for multi-string values. This overload has no Root case, so
            // Root falls to default and nothing is written.
            RegistryKey regkey;
            switch (regkeyroot)
            {
                case RegKeyRoot.CurrentUser:
                    using (regkey = Registry.CurrentUser.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                case RegKeyRoot.CurrentConfig:
                    using (regkey = Registry.CurrentConfig.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                case RegKeyRoot.LocalMachine:
                    using (regkey = Registry.LocalMachine.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                case RegKeyRoot.Users:
                    using (regkey = Registry.Users.CreateSubKey(RegKey))
                        regkey.SetValue(SubKey, RegValue, regValKind);
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// this function will check for existence based on the supplied
        /// arguments and return bool value true if found else returns false.
        /// </summary>
        public static bool CheckRegistryKeyExistence(string Key, string SubKeyName, string SubKeyValue, RegKeyRoot regkeyroot, out string actualVal)
        {
            // actualVal starts empty and stays empty when the key or value is missing, which lets
            // callers tell an absent value from one that is present but different.
            actualVal = string.Empty;
            RegistryKey regkey = null;
            // Only CurrentUser and LocalMachine are opened; any other root leaves regkey null and
            // the method returns false. OpenSubKey opens the key read-only and returns null for a
            // missing key.
            switch (regkeyroot)
            {
                case RegKeyRoot.CurrentUser:
                    regkey = Registry.CurrentUser.OpenSubKey(Key);
                    break;

                case RegKeyRoot.LocalMachine:
                    regkey = Registry.LocalMachine.OpenSubKey(Key);
                    break;
            }
            //if registry key already exist.
            if (regkey != null)
            {
                var SubKeyVal = regkey.GetValue(SubKeyName);
                regkey.Close();
                if (SubKeyVal != null)
                {
                    actualVal = SubKeyVal.ToString();
                    // The comparison uses ToString and is case-sensitive: a DWORD of 1 gives 1 and
                    // matches SubKeyValue 1, while a stored True does not match true.
                    if (SubKeyVal.ToString() == SubKeyValue)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Performs the same lookup as CheckRegistryKeyExistence but with the default inverted. It
        /// returns false only when the value exists and its text differs, and true when the key,
        /// the value or a supported root is missing. For example, stored 0 with expected 1 returns
        /// false and sets actualVal to 0, while no key at all returns true with actualVal empty.
        /// </summary>
        public static bool CheckRegistryKeyExistenceForInternetOptimizer(string Key, string SubKeyName, string SubKeyValue, RegKeyRoot regkeyroot, out string actualVal)
        {
            actualVal = string.Empty;
            RegistryKey regkey = null;
            switch (regkeyroot)
            {
                case RegKeyRoot.CurrentUser:
                    regkey = Registry.CurrentUser.OpenSubKey(Key);
                    break;

                case RegKeyRoot.LocalMachine:
                    regkey = Registry.LocalMachine.OpenSubKey(Key);
                    break;
            }
            //if registry key already exist.
            if (regkey != null)
            {
                var SubKeyVal = regkey.GetValue(SubKeyName);
                regkey.Close();
                if (SubKeyVal != null)
                {
                    actualVal = SubKeyVal.ToString();
                    if (SubKeyVal.ToString() != SubKeyValue)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void CreateRestorePoint(string description)
        {
            // This calls the SystemRestore WMI class on the local machine. InvokeMethod throws
            // ManagementException when the call is rejected, and AsyncCreateRestorePoint's worker catches that.
            ManagementScope Scope = new
           ManagementScope("\\\\localhost\\root\\default");
            // Runs synchronously on the calling thread, so a direct call blocks until WMI returns
            // and any exception reaches that caller.
            ManagementPath Path = new ManagementPath("SystemRestore");
            ObjectGetOptions Options = new ObjectGetOptions();
            ManagementClass ClassSR = new System.Management.ManagementClass(Scope, Path, Options);
            // GetMethodParameters supplies an input object shaped for CreateRestorePoint, so only
            // the three named parameters are set. The type and event codes are fixed values, and
            // the output object returned by InvokeMethod is ignored.
            ManagementBaseObject inParams =
           ClassSR.GetMethodParameters("CreateRestorePoint");
            inParams["Description"] = description;
            inParams["RestorePointType"] = 12;
            inParams["EventType"] = 100;
            ClassSR.InvokeMethod("CreateRestorePoint", inParams, null);
        }

    }
}
