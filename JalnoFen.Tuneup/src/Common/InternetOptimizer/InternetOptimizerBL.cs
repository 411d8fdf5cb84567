/*
 * Audits a fixed set of Windows registry values in six groups (browser, DNS caching, TCP, MTU/TTL,
 * traffic, delay) and can rewrite them, with every call going through one shared instance.
 * ScanInternetOptimizer reads each value through InternetOptimizerFunctions and compares it with a
 * target string. Each mismatch goes into a per-group list stored under the group's name, and the
 * scan raises status, progress and per-group counter events as it goes. FixInternetOptimizer
 * writes those same targets and adds netsh commands and batch-file lines that the scan never
 * checks, then reports which groups finished without an exception. Both methods block their thread
 * with Thread.Sleep pauses and raise events without null checks, so an event that has no
 * subscriber throws NullReferenceException when it is reached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.ServiceProcess;
using Microsoft.Win32;
using MaxOptimizerNotification.Common.InternetOptimizer;

using System.Threading;
using JalnoFen.Tuneup.Models.InternetOptimizer;
using System.ComponentModel;
using JalnoFen.Common.BaseClasses;

namespace JalnoFen.Tuneup.Common.InternetOptimizer
{
    /// <summary>
    /// Holds the scan and fix logic together with the mutable state they share: the scratch
    /// registry path fields, the per-group counter, the current result list and dictionary, and the
    /// cancel flag. Scan and fix calls read and write these same fields, so running two calls at
    /// once on one instance mixes their counters, lists and paths.
    /// </summary>
    public class InternetOptimizerBL : ViewModelBase
    {
        /// <summary>
        /// Scratch key path, overwritten before every UpdateRegistryKey call in the fix methods;
        /// after a call it only holds the last path written.
        /// </summary>
        string RegKey = string.Empty;
        /// <summary>
        /// Value name paired with RegKey; it only carries an argument into the next
        /// UpdateRegistryKey call, so each RegKey/subKey assignment pair has to stay directly
        /// before its own call.
        /// </summary>
        string subKey = string.Empty;
        /// <summary>
        /// Receives the out value of every registry check in the scan; each check overwrites it,
        /// which is why it is passed to ProcessActualValue inside the same if block, before the
        /// next check runs.
        /// </summary>
        string actualValueReturned = string.Empty;
        /// <summary>
        /// Milliseconds slept both before and after each group's "Fix" status event in
        /// FixInternetOptimizer: 1600 + 1600 = 3200 ms per enabled group, or 19200 ms when all six
        /// groups are enabled.
        /// </summary>
        private int statusPause = 1600;
        /// <summary>
        /// Milliseconds slept after each mismatch the scan records, so scan time grows with the
        /// number of findings: five mismatches add 5 × 200 = 1000 ms on top of the 10 ms pauses
        /// around each check.
        /// </summary>
        private int itemPause = 200;

        /// <summary>
        /// Created during type initialization, so it already exists when Instance is first read.
        /// </summary>
        private static readonly InternetOptimizerBL _instance = new InternetOptimizerBL();

        /// <summary>
        /// Returns the shared instance; the fallback branch builds a new object on each call and
        /// keeps no reference to it, so handlers wired to one returned object would not fire from
        /// another.
        /// </summary>
        public static InternetOptimizerBL Instance
        {
            get { return !Equals(_instance, null) ? _instance : new InternetOptimizerBL(); }
        }

        /// <summary>
        /// Running number of mismatches in the current group, passed to that group's counter event
        /// with post-increment. The first mismatch reports 1 and the second reports 2, which leaves
        /// count at 3 until the group ends and resets it to 1.
        /// </summary>
        int count = 1;

        /// <summary>
        /// Result of the latest scan; it is replaced by a new dictionary at the start of each
        /// ScanInternetOptimizer call, and that same object is what the caller receives.
        /// </summary>
        Dictionary<string, List<InternetOptimizerModel>> ScanInternetOptimizerResults;

        /// <summary>
        /// List for the group currently being scanned; it is reassigned for each group after the
        /// previous list has been handed to the dictionary, so a later group never adds to an
        /// earlier group's list.
        /// </summary>
        List<InternetOptimizerModel> item;

        /// <summary>
        /// Checks each enabled group in a fixed order and returns one dictionary entry per group
        /// actually scanned, keyed "Browser", "DNSCaching", "TCP", "MTU", "Traffic" and "Delay". A
        /// group that is disabled, or that would start while ProcessCancel is true, gets no key at
        /// all, while a scanned group with no mismatches gets an empty list. Cancellation is read
        /// only before each group, so a group that has started runs all of its checks.
        /// </summary>
        public Dictionary<string, List<InternetOptimizerModel>> ScanInternetOptimizer(Boolean browser, Boolean DNS, Boolean TCP, Boolean MTU, Boolean Traffic, Boolean Delay)
        {
             // Resets the counter in case an earlier call stopped partway through a group, for
             // example through an exception from a check or an event handler, before reaching a
             // group-end reset.
             count = 1;
            // A fresh dictionary on each call means each group key is added at most once, so
            // Dictionary.Add never meets a duplicate key.
            ScanInternetOptimizerResults = new Dictionary<string, List<InternetOptimizerModel>>();
            if (browser && ProcessCancel == false)
            {
                // Group-level status label; the other groups raise "DNS", "TCP", "MTU", "Traffic"
                // and "Delay" in the same way.
                IOStatusChange("Browser");
                // Only the browser group pauses between its status event and its first progress
                // label; the other groups start with the progress label.
                Thread.Sleep(10);
                item = new List<InternetOptimizerModel>();
                // The progress label is display text only; the hive actually read is chosen by the
                // RegKeyRoot argument of the check call.
                IOProgressBarChange("HKLM\\SOFTWARE\\Microsoft\\Internet Explorer\\Security");
                // Only this group uses CheckRegistryKeyExistenceForInternetOptimizer; the other
                // five use CheckRegistryKeyExistence. A false result, together with the value
                // returned through the out argument, is what creates an entry.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"SOFTWARE\Microsoft\Internet Explorer\Security", "DisableSecuritySettingsCheck", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    // The trailing space is part of the stored name. The HKLM check here and the
                    // HKCU check below produce identical names, so a consumer can tell them apart
                    // only by their position in the list.
                    obj.KeyName = "DisableSecuritySettingsCheck ";
                    // A null or empty out value becomes the placeholder text, so the display never
                    // shows a blank value.
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    // Reports how many mismatches this group has found so far, not how many values
                    // have been checked.
                    BrowserCountChange(count++);
                    // This pause runs only when a mismatch is recorded; a matching value costs
                    // just the 10 ms pause after its progress label.
                    Thread.Sleep(itemPause);
                }
                // Same key path and value name as the previous check, but RegKeyRoot.CurrentUser
                // selects the current-user hive; the "HCU" in the label is never used to open
                // anything.
                IOProgressBarChange("HCU\\SOFTWARE\\Microsoft\\Internet Explorer\\Security");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"SOFTWARE\Microsoft\Internet Explorer\Security", "DisableSecuritySettingsCheck", "0", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "DisableSecuritySettingsCheck ";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SOFTWARE\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_SECURITYBAND\\(Reserved)");
                Thread.Sleep(10);
                // This check and the three after it differ only in value name under
                // FEATURE_SECURITYBAND, and all four expect "0", the value
                // BrowserOptimizerRegistryHandle writes.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_SECURITYBAND", "(Reserved)", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "(Reserved) ";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SOFTWARE\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_SECURITYBAND\\explorer.exe");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_SECURITYBAND", "explorer.exe", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "explorer.exe ";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SOFTWARE\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_SECURITYBAND\\wmplayer.exe");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_SECURITYBAND", "wmplayer.exe", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "wmplayer.exe ";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SOFTWARE\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_SECURITYBAND\\iexplore.exe");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_SECURITYBAND", "iexplore.exe", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "iexplore.exe ";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                // The eight Zones\3 checks expect, in order, 1, 3, 3, 1, 1, 0, 3 and 3. Each
                // target equals what BrowserOptimizerRegistryHandle writes for the same value
                // name, so the scan and the fix have to be edited together.
                IOProgressBarChange("HCU\\Software\\Policies\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3\\1001");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1001", "1", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    // Numeric-looking names are registry value names and are kept as strings,
                    // exactly as they appear in the key.
                    obj.KeyName = "1001";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HCU\\Software\\Policies\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3\\1004");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1004", "3", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "1004";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HCU\\Software\\Policies\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3\\1201");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1201", "3", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "1201";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HCU\\Software\\Policies\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3\\1804");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1804", "1", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "1804";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HCU\\Software\\Policies\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3\\1806");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1806", "1", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "1806";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HCU\\Software\\Policies\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3\\2000");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "2000", "0", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "2000";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HCU\\Software\\Policies\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3\\2001");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "2001", "3", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "2001";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HCU\\Software\\Policies\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3\\2004");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistenceForInternetOptimizer(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "2004", "3", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "2004";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    BrowserCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                // Resetting here makes the next group's counter events start again at 1.
                count = 1;
                // The list is added even when it is empty, so the presence of a key means the
                // group was scanned, not that it had mismatches.
                ScanInternetOptimizerResults.Add("Browser", item);
            }
            if (DNS && ProcessCancel == false)
            {
                // No pause follows this status event; the first pause in this group comes after
                // the progress label.
                IOStatusChange("DNS");
                item = new List<InternetOptimizerModel>();
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\ServiceProvider");
                Thread.Sleep(10);
                // The four ServiceProvider targets 4, 5, 6 and 7 mirror the values DNSCaching
                // writes; changing one side without the other makes the scan and the fix disagree.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider", "LocalPriority", "4", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "LocalPriority";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DNSCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                // The label adds the value name to the path, while the check takes the key path
                // and the value name as separate arguments.
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\ServiceProvider\\HostsPriority");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider", "HostsPriority", "5", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "HostsPriority";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DNSCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\ServiceProvider\\DnsPriority");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider", "DnsPriority", "6", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "DnsPriority";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DNSCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\ServiceProvider\\NetbtPriority");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider", "NetbtPriority", "7", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "NetbtPriority";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DNSCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Dnscache\\Parameters\\MaxNegativeCacheTtl");
                Thread.Sleep(10);
                // The four Dnscache parameters checked from here on all expect "0", which again
                // matches what DNSCaching writes.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters", "MaxNegativeCacheTtl", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "MaxNegativeCacheTtl";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DNSCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Dnscache\\Parameters\\NegativeCacheTime");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters", "NegativeCacheTime", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "NegativeCacheTime";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DNSCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Dnscache\\Parameters\\NetFailureCacheTime");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters", "NetFailureCacheTime", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "NetFailureCacheTime";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DNSCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Dnscache\\Parameters\\NegativeSOACacheTime");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters", "NegativeSOACacheTime", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "NegativeSOACacheTime";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DNSCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                count = 1;
                // Stored under "DNSCaching", not under "DNS", the status label raised at the start
                // of this group, so callers must look it up by this key.
                ScanInternetOptimizerResults.Add("DNSCaching", item);
            }
            // Checks six Tcpip\Parameters values. The netsh global settings that TCPIPOptimization
            // also applies are never read back, so they never appear in the results.
            if (TCP && ProcessCancel == false)
            {
                IOStatusChange("TCP");
                item = new List<InternetOptimizerModel>();
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\TcpWindowSize");
                Thread.Sleep(10);
                // Target "128480" is passed as a string; TCPIPOptimization writes the same text as
                // a DWord.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "TcpWindowSize", "128480", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "TcpWindowSize";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TCPCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\GlobalMaxTcpWindowSize");
                Thread.Sleep(10);
                // Shares its target with TcpWindowSize, so both values are expected to hold the
                // same number.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "GlobalMaxTcpWindowSize", "128480", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "GlobalMaxTcpWindowSize";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TCPCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\TcpMaxDupAcks");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "TcpMaxDupAcks", "2", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "TcpMaxDupAcks";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TCPCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\EnableTCPA");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "EnableTCPA", "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "EnableTCPA";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TCPCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\Tcp1323Opts");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "Tcp1323Opts", "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "Tcp1323Opts";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TCPCountChange(count++);
                    Thread.Sleep(itemPause);
                }

                // DisableTaskOffload belongs to this group, but the Vista block in
                // FixInternetOptimizer also writes it, whether or not TCP was selected.
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\DisableTaskOffload");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "DisableTaskOffload", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "DisableTaskOffload";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TCPCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                // Here the list is added before the counter reset; the order does not matter
                // because neither step reads what the other changes.
                ScanInternetOptimizerResults.Add("TCP", item);
                count = 1;
            }
            // Checks the four registry values that MTUTTLOptimization writes; the interface MTU it
            // sets through netsh is not read back.
            if (MTU && ProcessCancel == false)
            {
                IOStatusChange("MTU");
                item = new List<InternetOptimizerModel>();
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\EnablePMTUDiscovery");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "EnablePMTUDiscovery", "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "EnablePMTUDiscovery";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    MTUCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\EnablePMTUBHDetect");
                Thread.Sleep(10);
                // Expects "0", unlike EnablePMTUDiscovery above, which expects "1"; each target
                // matches the write with the same name in MTUTTLOptimization.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "EnablePMTUBHDetect", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "EnablePMTUBHDetect";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    MTUCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\SackOpts");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "SackOpts", "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "SackOpts";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    MTUCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\DefaultTTL");
                Thread.Sleep(10);
                // DefaultTTL expects "64", the value written both by MTUTTLOptimization and by the
                // Vista block.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "DefaultTTL", "64", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "DefaultTTL";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    MTUCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                ScanInternetOptimizerResults.Add("MTU", item);
                count = 1;
            }
            // Four values from two keys: three under Tcpip\Parameters and NonBestEffortLimit under
            // a Psched policy key. The ecncapability netsh change is not checked.
            if (Traffic && ProcessCancel == false)
            {
                IOStatusChange("Traffic");
                item = new List<InternetOptimizerModel>();
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\MaxUserPort");
                Thread.Sleep(10);
                // The target is compared as the string the check receives;
                // InternetTrafficPrioritizationOptimization writes the same text as a DWord.
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "MaxUserPort", "65535", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "MaxUserPort";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TrafficCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\TcpTimedWaitDelay");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "TcpTimedWaitDelay", "30", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "TcpTimedWaitDelay";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TrafficCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SOFTWARE\\Policies\\Microsoft\\Windows\\Psched\\NonBestEffortLimit");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SOFTWARE\Policies\Microsoft\Windows\Psched", "NonBestEffortLimit", "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "NonBestEffortLimit";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TrafficCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\TCPMaxDataRetransmissions");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "TCPMaxDataRetransmissions", "7", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "TCPMaxDataRetransmissions";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    TrafficCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                count = 1;
                ScanInternetOptimizerResults.Add("Traffic", item);
            }
            // Eight checks. The LanmanServer LargeSystemCache value that
            // ReducedNetworkDelayOptimization also writes is not among them, so it never appears
            // in the results.
            if (Delay && ProcessCancel == false)
            {
                IOStatusChange("Delay");
                item = new List<InternetOptimizerModel>();
                IOProgressBarChange("HKLM\\SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\Featurecontrol\\FEATURE_MAXCONNECTIONSPER1_0SERVER\\explorer.exe");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SOFTWARE\Microsoft\Internet Explorer\MAIN\Featurecontrol\FEATURE_MAXCONNECTIONSPER1_0SERVER", "explorer.exe", "8", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    // Both Featurecontrol checks record the name "explorer.exe", so their two
                    // entries can be told apart only by their order in the list.
                    obj.KeyName = "explorer.exe";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DelayCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\Featurecontrol\\FEATURE_MAXCONNECTIONSPERSERVER\\explorer.exe");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SOFTWARE\Microsoft\Internet Explorer\MAIN\Featurecontrol\FEATURE_MAXCONNECTIONSPERSERVER", "explorer.exe", "8", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "explorer.exe";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DelayCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                // This label uses "HKCU", whereas the browser group's labels use "HCU"; neither
                // prefix is parsed.
                IOProgressBarChange("HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\MAXCONNECTIONSPERSERVER");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings", "MAXCONNECTIONSPERSERVER", "8", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "MAXCONNECTIONSPERSERVER";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DelayCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\MAXCONNECTIONSPER1_0SERVER");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings", "MAXCONNECTIONSPER1_0SERVER", "8", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "MAXCONNECTIONSPER1_0SERVER";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DelayCountChange(count++);
                    Thread.Sleep(itemPause);
                }

                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\SynAttackProtect");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "SynAttackProtect", "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "SynAttackProtect";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DelayCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                // The only check in this group outside a service key; it reads Memory Management
                // under HKLM.
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Control\\Session Manager\\Memory Management\\LargeSystemCache");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management", "LargeSystemCache", "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "LargeSystemCache";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DelayCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                // Size and SizReqBuf are read from the LanmanServer parameters under HKLM and are
                // expected to be "3" and "16384".
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\LanmanServer\\Parameters\\Size");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\LanmanServer\Parameters", "Size", "3", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "Size";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DelayCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                IOProgressBarChange("HKLM\\SYSTEM\\CurrentControlSet\\Services\\LanmanServer\\Parameters\\SizReqBuf");
                Thread.Sleep(10);
                if (!InternetOptimizerFunctions.CheckRegistryKeyExistence(@"SYSTEM\CurrentControlSet\Services\LanmanServer\Parameters", "SizReqBuf", "16384", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, out actualValueReturned))
                {
                    InternetOptimizerModel obj = new InternetOptimizerModel();
                    obj.KeyName = "SizReqBuf";
                    obj.KeyValue = ProcessActualValue(actualValueReturned);
                    item.Add(obj);
                    DelayCountChange(count++);
                    Thread.Sleep(itemPause);
                }
                count = 1;
                // Last group; nothing after this reads ProcessCancel, so a cancel request made now
                // has no effect on the returned dictionary.
                ScanInternetOptimizerResults.Add("Delay", item);
            }
            // The field keeps pointing at this same object; the next scan replaces the field
            // rather than clearing the dictionary already handed out.
            return ScanInternetOptimizerResults;
        }

        /// <summary>
        /// Applies each enabled group in the same order as the scan and returns a model with a flag
        /// set for every group whose fix method returned without throwing. Any exception thrown
        /// inside a group's try, including one from the IOStatusChange handler, is swallowed, so
        /// the next group still runs. ProcessCancel is not read here.
        /// </summary>
        public InternetOptimizerFixModel FixInternetOptimizer(Boolean Browser, Boolean DNS, Boolean TCP, Boolean MTU, Boolean Traffic, Boolean Delay)
        {
            // A flag not set below keeps whatever value InternetOptimizerFixModel starts with.
            InternetOptimizerFixModel FixInternetOptimizerResults = new InternetOptimizerFixModel();
            if (Browser)
            {
                try
                {
                    IOStatusChange("Browser");
                    // The bool result is ignored; the flag on the next line depends only on no
                    // exception having been thrown.
                    BrowserOptimizer();
                    // Reached only after BrowserOptimizer has run all of its applicable batch-file
                    // lines and every registry write.
                    FixInternetOptimizerResults.BrowserOptimization = true;

                }
                catch (Exception)
                {

                }
                finally
                {
                    // The finally block runs whether the fix succeeded or threw, so "BrowserFix"
                    // is raised in both cases and does not signal success. An exception from the
                    // handler here is outside the catch and ends the whole call.
                    Thread.Sleep(statusPause);
                    IOStatusChange("BrowserFix");
                    Thread.Sleep(statusPause);
                }
            }
            if (DNS)
            {
                try
                {
                    // The status label "DNS" is the same one the scan raises; "DNSFix" follows
                    // after the pause.
                    IOStatusChange("DNS");
                    DNSCaching();
                    FixInternetOptimizerResults.DNSCaching = true;
                }
                catch (Exception)
                {

                }
                finally
                {
                    // Each group costs at least 3200 ms here, however long its fix took.
                    Thread.Sleep(statusPause);
                    IOStatusChange("DNSFix");
                    Thread.Sleep(statusPause);
                }
            }
            if (TCP)
            {
                try
                {
                    IOStatusChange("TCP");
                    // TCPIPOptimization alternates netsh commands with registry writes; if it
                    // throws partway, the changes made before that point stay in place, because
                    // nothing is undone.
                    TCPIPOptimization();
                    FixInternetOptimizerResults.TCPOptimization = true;
                }
                catch (Exception)
                {

                }
                finally
                {
                    Thread.Sleep(statusPause);
                    IOStatusChange("TCPFix");
                    Thread.Sleep(statusPause);
                }
            }
            if (MTU)
            {
                try
                {
                    IOStatusChange("MTU");
                    // MTUTTLOptimization addresses two fixed interface names through netsh; an
                    // interface with any other name is left untouched by it.
                    MTUTTLOptimization();
                    FixInternetOptimizerResults.MTUTTL = true;
                }
                catch (Exception)
                {

                }
                finally
                {
                    Thread.Sleep(statusPause);
                    IOStatusChange("MTUFix");
                    Thread.Sleep(statusPause);
                }
            }
            if (Traffic)
            {
                try
                {
                    IOStatusChange("Traffic");
                    // Writes the traffic group's four registry targets after one netsh ECN
                    // command.
                    InternetTrafficPrioritizationOptimization();
                    FixInternetOptimizerResults.TrafficPrioritization = true;
                }
                catch (Exception)
                {

                }
                finally
                {
                    Thread.Sleep(statusPause);
                    IOStatusChange("TrafficFix");
                    Thread.Sleep(statusPause);
                }
            }
            if (Delay)
            {
                try
                {
                    IOStatusChange("Delay");
                    // ReducedNetworkDelayOptimization runs its netsh command only after all of its
                    // registry writes.
                    ReducedNetworkDelayOptimization();
                    FixInternetOptimizerResults.NetworkDelay = true;
                }
                catch (Exception)
                {

                }
                finally
                {
                    Thread.Sleep(statusPause);
                    IOStatusChange("DelayFix");
                    Thread.Sleep(statusPause);
                }
            }
            // Runs after the groups, whichever were enabled: when GetOSVersion returns exactly
            // "Windows Vista", four Tcpip\Parameters values are written again. This block is
            // outside any try, so an exception here reaches the caller and no results model is
            // returned.
            if (InternetOptimizerFunctions.GetOSVersion() == "Windows Vista")
            {
                // These values match the ones MTUTTLOptimization and TCPIPOptimization write under
                // the same names.
                RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
                subKey = "EnablePMTUDiscovery";
                // Written as a DWord through the same helper the group methods use, so the value
                // kind matches theirs.
                InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
                RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
                subKey = "EnablePMTUBHDetect";
                InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
                RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
                subKey = "DisableTaskOffload";
                InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
                RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
                subKey = "DefaultTTL";
                InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "64", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);

            }
            // Reached only if the Vista block did not throw.
            return FixInternetOptimizerResults;
        }


        /// <summary>
        /// Picks IE re-registration batch files from the string getProcessorVersion returns and
        /// runs each file whose matching iexplore.exe and batch file both exist, then writes the
        /// browser registry values. A string other than "64 bit" or "32 bit" skips the batch files
        /// but still performs the registry writes. Every path that completes returns true.
        /// </summary>
        private bool BrowserOptimizer()
        {


            if (InternetOptimizerFunctions.getProcessorVersion() == "64 bit")
            {

                // The x86 Program Files folder comes from the ProgramFiles(x86) environment
                // variable. If that variable is absent it reads as null and Path.Combine throws
                // ArgumentNullException, which FixInternetOptimizer catches; the registry writes
                // below are then skipped.
                if (File.Exists(Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles(x86)"), @"Internet Explorer\iexplore.exe"))
                    && File.Exists((InternetOptimizerFunctions.GetDirectoryName(InternetOptimizerFunctions.CurrentAssemblyLocation()) + @"\Supportive Files\ie8-rereg.32on64.cmd")))
                {
                    // The batch path is rebuilt from the assembly location instead of being taken
                    // from the existence check, so the two expressions must stay identical.
                    ReadAndExecuteBatchFile(InternetOptimizerFunctions.GetDirectoryName(InternetOptimizerFunctions.CurrentAssemblyLocation()) + @"\Supportive Files\ie8-rereg.32on64.cmd");

                }

                // Tested independently of the x86 copy, so when both installations and both batch
                // files exist, both files run, 32-on-64 first.
                if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Internet Explorer\iexplore.exe"))
                    && File.Exists((InternetOptimizerFunctions.GetDirectoryName(InternetOptimizerFunctions.CurrentAssemblyLocation()) + @"\Supportive Files\ie8-rereg.64on64.cmd")))
                {
                    ReadAndExecuteBatchFile(InternetOptimizerFunctions.GetDirectoryName(InternetOptimizerFunctions.CurrentAssemblyLocation()) + @"\Supportive Files\ie8-rereg.64on64.cmd");
                }


            }
            else if (InternetOptimizerFunctions.getProcessorVersion() == "32 bit")
            {


                // On 32-bit, only the plain ie8-rereg.cmd is considered, and it is checked against
                // the native Program Files folder.
                if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Internet Explorer\iexplore.exe"))
                    && File.Exists((InternetOptimizerFunctions.GetDirectoryName(InternetOptimizerFunctions.CurrentAssemblyLocation()) + @"\Supportive Files\ie8-rereg.cmd")))
                {
                    ReadAndExecuteBatchFile(InternetOptimizerFunctions.GetDirectoryName(InternetOptimizerFunctions.CurrentAssemblyLocation())+ @"\Supportive Files\ie8-rereg.cmd");

                }



            }

            // Runs after any batch files, so the values it writes are the last ones set, whatever
            // the batch lines did before.
            BrowserOptimizerRegistryHandle();
            return true;
        }

        /// <summary>
        /// Writes fourteen DWord values, each equal to the target the scan's browser group checks.
        /// The first two share a key path and value name and differ only in hive.
        /// </summary>
        private void BrowserOptimizerRegistryHandle()
        {
            RegKey = @"SOFTWARE\Microsoft\Internet Explorer\Security";
            subKey = "DisableSecuritySettingsCheck";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SOFTWARE\Microsoft\Internet Explorer\Security";
            subKey = "DisableSecuritySettingsCheck";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_SECURITYBAND";
            subKey = "(Reserved)";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_SECURITYBAND";
            subKey = "explorer.exe";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_SECURITYBAND";
            subKey = "wmplayer.exe";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_SECURITYBAND";
            subKey = "iexplore.exe";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            // The zone 3 policy values are written to the current-user hive only, matching the
            // RegKeyRoot the scan uses for them.
            RegKey = @"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3";
            subKey = "1001";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3";
            subKey = "1004";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "3", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3";
            subKey = "1201";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "3", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3";
            subKey = "1804";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3";
            subKey = "1806";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3";
            subKey = "2000";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3";
            subKey = "2001";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "3", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3";
            subKey = "2004";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "3", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
        }




        /// <summary>
        /// Sets the interface MTU to 1458 through netsh on the two interfaces named "Local Area
        /// Connection" and "Wireless Network Connection", then writes four Tcpip\Parameters DWords
        /// that the MTU group of the scan checks.
        /// </summary>
        private bool MTUTTLOptimization()
        {
            // /C makes CMD run the one command and exit; the interface name is quoted because it
            // contains spaces.
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh interface ipv4 set subinterface \"Local Area Connection\" mtu=1458 store=persistent");
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh interface ipv4 set subinterface \"Wireless Network Connection\" mtu=1458 store=persistent");
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "EnablePMTUDiscovery";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "EnablePMTUBHDetect";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "SackOpts";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "DefaultTTL";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "64", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            return true;
        }

        /// <summary>
        /// Alternates netsh global TCP settings with registry writes in a fixed order. Every
        /// registry target here matches the scan's TCP group, while the four netsh settings are
        /// never verified.
        /// </summary>
        private bool TCPIPOptimization()
        {
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh interface tcp set global autotuning=normal");
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "TcpWindowSize";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "128480", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "GlobalMaxTcpWindowSize";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "128480", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            // Uses the short form "int"; only the autotuning command above spells out "interface".
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh int tcp set global congestionprovider=ctcp");
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "TcpMaxDupAcks";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "2", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh int tcp set global chimney=enabled");
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "EnableTCPA";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh int tcp set heuristics disabled");
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "Tcp1323Opts";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "DisableTaskOffload";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            return true;
        }

        /// <summary>
        /// Sets ECN capability to default through netsh, then writes the four values that the
        /// scan's traffic group checks.
        /// </summary>
        private bool InternetTrafficPrioritizationOptimization()
        {
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh int tcp set global ecncapability=default");
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "MaxUserPort";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "65535", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "TcpTimedWaitDelay";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "30", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            // The only write in this method outside Tcpip\Parameters; it goes to a policy key
            // under HKLM.
            RegKey = @"SOFTWARE\Policies\Microsoft\Windows\Psched";
            subKey = "NonBestEffortLimit";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "TCPMaxDataRetransmissions";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "7", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            return true;
        }

        /// <summary>
        /// Writes nine DWords, eight of which the scan's delay group checks; the LanmanServer
        /// LargeSystemCache value is written but never scanned. The netsh RSS command runs last.
        /// </summary>
        private bool ReducedNetworkDelayOptimization()
        {
            RegKey = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\Featurecontrol\FEATURE_MAXCONNECTIONSPER1_0SERVER";
            subKey = "explorer.exe";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "8", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\Featurecontrol\FEATURE_MAXCONNECTIONSPERSERVER";
            subKey = "explorer.exe";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "8", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            // These two values go to HKCU, while the Featurecontrol pair above goes to HKLM, so
            // they change only the running user's hive.
            RegKey = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
            subKey = "MAXCONNECTIONSPERSERVER";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "8", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
            subKey = "MAXCONNECTIONSPER1_0SERVER";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "8", InternetOptimizerFunctions.RegKeyRoot.CurrentUser, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
            subKey = "SynAttackProtect";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management";
            subKey = "LargeSystemCache";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            // Same value name as the Memory Management write above, but placed under
            // LanmanServer\Parameters.
            RegKey = @"SYSTEM\CurrentControlSet\Services\LanmanServer\Parameters";
            subKey = "LargeSystemCache";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "1", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\LanmanServer\Parameters";
            subKey = "Size";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "3", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\LanmanServer\Parameters";
            subKey = "SizReqBuf";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "16384", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            // Last step: if any registry write above throws, this netsh command never runs.
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh int tcp set global rss=enabled");
            return true;
        }

        /// <summary>
        /// Writes the eight values the scan's DNS group checks, four ServiceProvider priorities and
        /// four Dnscache times, then enables DCA through netsh as the final step.
        /// </summary>
        private bool DNSCaching()
        {


            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider";
            subKey = "LocalPriority";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "4", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider";
            subKey = "HostsPriority";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "5", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider";
            subKey = "DnsPriority";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "6", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider";
            subKey = "NetbtPriority";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "7", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);

            RegKey = @"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters";
            subKey = "MaxNegativeCacheTtl";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters";
            subKey = "NegativeCacheTime";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters";
            subKey = "NetFailureCacheTime";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            RegKey = @"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters";
            subKey = "NegativeSOACacheTime";
            InternetOptimizerFunctions.UpdateRegistryKey(RegKey, subKey, "0", InternetOptimizerFunctions.RegKeyRoot.LocalMachine, RegistryValueKind.DWord);
            InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C netsh int tcp set global dca=enabled");
            return true;
        }


        /// <summary>
        /// Reads a text file line by line until ReadLine returns null at end of file, passing "/C "
        /// plus each line to LaunchCommandLineApp. Each line is its own CMD /C invocation, so the
        /// file is not run as one script, and blank lines are sent as well.
        /// </summary>
        private void ReadAndExecuteBatchFile(string FilePath)
        {
            // OpenText reads the file as UTF-8; a missing file would throw here, but
            // BrowserOptimizer calls this only after File.Exists has passed.
            StreamReader objStreamReader = new FileInfo(FilePath).OpenText();
            string commandLine = objStreamReader.ReadLine();
            while (commandLine != null)
            {
                InternetOptimizerFunctions.LaunchCommandLineApp("CMD.exe", "/C "+commandLine);
                commandLine = objStreamReader.ReadLine();
            }
            objStreamReader.Close();
        }

        /// <summary>
        /// Turns a null or empty registry read into a fixed placeholder for display; any other
        /// string, including whitespace, is returned unchanged.
        /// </summary>
        private string ProcessActualValue(string input)
        {
            if(string.IsNullOrEmpty(input))
            {
                return "Key does not exists.";
            }
            return input;
        }

        /// <summary>
        /// Delegate for text notifications: group labels for IOStatusChange and registry path
        /// labels for IOProgressBarChange.
        /// </summary>
        public delegate void IOStatusChangeDelegate(string label);
        /// <summary>
        /// Raised with the group name at the start of each scanned or fixed group, and with the
        /// name plus "Fix" after each fix group; it is invoked directly, so it needs a subscriber.
        /// </summary>
        [Description("Processing status has changed")]
        public event IOStatusChangeDelegate IOStatusChange;

        /// <summary>
        /// Raised before each individual registry check in the scan, carrying a path label; the fix
        /// path never raises it.
        /// </summary>
        [Description("Processing status has changed")]
        public event IOStatusChangeDelegate IOProgressBarChange;

        /// <summary>
        /// Carries a group's running mismatch count, starting at 1 for the first mismatch.
        /// </summary>
        public delegate void IOCounterDelegate(int count);
        /// <summary>
        /// Browser group counter; like the five counters below, it fires only when a mismatch is
        /// recorded, so a group with no mismatches never raises its counter event.
        /// </summary>
        [Description("Processing status has changed")]
        public event IOCounterDelegate BrowserCountChange;

        /// <summary>
        /// The DNS, TCP, MTU, Traffic and Delay counters follow the same rule, and each is raised
        /// only from its own group in the scan.
        /// </summary>
        public event IOCounterDelegate DNSCountChange;

        public event IOCounterDelegate TCPCountChange;

        public event IOCounterDelegate MTUCountChange;

        public event IOCounterDelegate TrafficCountChange;

        public event IOCounterDelegate DelayCountChange;
        /// <summary>
        /// Backing field for ProcessCancel. Neither method resets it, so once it is set to true
        /// every later scan returns an empty dictionary until a caller sets it back to false.
        /// </summary>
        bool _processCancel;

        /// <summary>
        /// Cancellation request read by ScanInternetOptimizer before each group; the setter calls
        /// RaisePropertyChangedEvent on every assignment, with no check for an unchanged value.
        /// </summary>
        public bool ProcessCancel
        {
            get { return _processCancel; }
            set { _processCancel = value; RaisePropertyChangedEvent("ProcessCancel"); }
        }
    }
}
