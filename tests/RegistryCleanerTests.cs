/*
 * Seeds broken and working registry values under four keys, runs the registry scan over four
 * categories, and checks both the events it raises, in order, and the entries it matches. It then
 * deletes each match and rescans, expecting nothing found and the working values left. A second
 * test checks that key deletion also succeeds on a key already gone, and that a multi-string value
 * can be written. The constructor asserts that the fixed keys are absent and creates a folder
 * holding an existing app.exe; Dispose removes the keys and the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalnoFen.Tuneup.Common.RegistryCleaner;
using Microsoft.Win32;
using Xunit;

// The tests share the machine's emulated registry and log folder, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalnoFen.Tests
{
    public class RegistryCleanerTests : IDisposable
    {
        private const string Run = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string Help = @"SOFTWARE\Microsoft\Windows\Help";
        private const string SharedDlls = @"SOFTWARE\Microsoft\Windows\CurrentVersion\SharedDLLs";
        private const string Vendor = @"Software\JalnoFenTestVendor";
        /// <summary>
        /// One folder per instance; gone.exe, gone.hlp and gone.dll are never created in it, so
        /// they serve as broken targets beside the real app.exe.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "regclean" + Guid.NewGuid().ToString("N"));

        public RegistryCleanerTests()
        {
            Assert.True(Registry.CurrentUser.OpenSubKey(Run) == null && Registry.LocalMachine.OpenSubKey(Help) == null && Registry.LocalMachine.OpenSubKey(SharedDlls) == null);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "app.exe"), "");
        }

        public void Dispose()
        {
            TestRegistry.Remove(Registry.CurrentUser, Run);
            TestRegistry.Remove(Registry.CurrentUser, Vendor);
            TestRegistry.Remove(Registry.LocalMachine, Help);
            TestRegistry.Remove(Registry.LocalMachine, SharedDlls);
            Directory.Delete(folder, true);
        }

        private static void Set(RegistryKey hive, string key, string name, object value)
        {
            using (RegistryKey opened = hive.CreateSubKey(key))
                opened.SetValue(name, value);
        }

        [Fact]
        public void ScanReportsTheBrokenEntriesOfTheChosenCategoriesAndLightningDeletesThem()
        {
            string app = Path.Combine(folder, "app.exe");
            string gone = Path.Combine(folder, "gone.exe");
            // Run entries hold a quoted path and an argument; only the one whose exe is missing
            // should match.
            Set(Registry.CurrentUser, Run, "Broken", "\"" + gone + "\" /background");
            Set(Registry.CurrentUser, Run, "Sound", "\"" + app + "\" /background");
            // The Help value names gone.hlp in folder, where it is not; SharedDLLs lists the
            // missing gone.dll and the existing app; the Vendor values point at gone.exe and
            // app.exe.
            Set(Registry.LocalMachine, Help, "gone.hlp", folder);
            Set(Registry.LocalMachine, SharedDlls, Path.Combine(folder, "gone.dll"), 1);
            Set(Registry.LocalMachine, SharedDlls, app, 2);
            Set(Registry.CurrentUser, Vendor, "Path", gone);
            Set(Registry.CurrentUser, Vendor, "Home", app);

            cRegScan scan = new cRegScan();
            List<string> events = new List<string>();
            // Every event goes into one list with a mark, so order and source both show; status
            // labels are uppercased.
            scan.ScanCount += count => events.Add("count " + count);
            scan.StatusChange += label => events.Add(label.ToUpper());
            scan.SubScanComplete += id => events.Add("done " + id);
            scan.ProcessCompleted += (sender, e) => events.Add("completed");
            scan.ScanComplete += () => events.Add("complete");
            List<string> matched = new List<string>();
            scan.MatchItem += (root, key, value, data, id) => matched.Add(root + "\\" + key + "|" + value + "|" + id);
            // The chained assignment turns on four categories; they run in the order user, help,
            // shared DLLs, startup.
            scan.ScanUser = scan.ScanHelp = scan.ScanSharedDll = scan.ScanStartupEntries = true;

            scan.StartScan();

            // count 4 comes before any category is scanned and equals the four turned on. Each
            // category then gives its SCANNING label and its done id, and ProcessCompleted fires
            // before ScanComplete.
            Assert.Equal(new[]
            {
                "count 4", "SCANNING: USER SOFTWARE", "done USER", "SCANNING: REGISTERED HELP FILES", "done HELP",
                "SCANNING: SHARED LIBRARIES", "done SHAREDDLL", "SCANNING: STARTUP OPTIONS", "done STARTUP", "completed", "complete"
            }, events);
            // Compared ignoring case; each category reports only its broken entry, tagged with an
            // id naming the kind of fault.
            Assert.Equal(new[]
            {
                @"HKEY_CURRENT_USER\" + Vendor + "|Path|MissingSoftware",
                @"HKEY_LOCAL_MACHINE\" + Help + "|gone.hlp|BadHelpFiles",
                @"HKEY_LOCAL_MACHINE\" + SharedDlls + "|" + Path.Combine(folder, "gone.dll") + "|BrokenSharedDLL",
                @"HKEY_CURRENT_USER\" + Run + "|Broken|BrokenStartupLocations"
            }, matched, StringComparer.OrdinalIgnoreCase);
            Assert.Equal(4, scan.Data.Count);

            cLightning lightning = new cLightning();
            // Each match is deleted by its root, key and value, and every call must return true.
            Assert.All(scan.Data, found => Assert.True(lightning.DeleteValue(found.Root, found.Key, found.Value)));

            // A rescan with the same categories finds nothing, while app in SharedDLLs and Sound
            // in Run survive.
            scan.StartScan();
            Assert.Empty(scan.Data);
            Assert.Equal(app, Registry.LocalMachine.OpenSubKey(SharedDlls).GetValueNames().Single());
            Assert.Equal(new[] { "Sound" }, Registry.CurrentUser.OpenSubKey(Run).GetValueNames());
        }

        [Fact]
        public void LightningDeletesKeysAndWritesMultiStrings()
        {
            cLightning lightning = new cLightning();
            Set(Registry.CurrentUser, Vendor + @"\Old\Sub", "x", 1);

            // Old goes with its subkey Sub, and a second call on the now missing key still returns
            // true.
            Assert.True(lightning.DeleteKey(cLightning.ROOT_KEY.HKEY_CURRENT_USER, Vendor + @"\Old"));
            Assert.Null(Registry.CurrentUser.OpenSubKey(Vendor + @"\Old"));
            Assert.True(lightning.DeleteKey(cLightning.ROOT_KEY.HKEY_CURRENT_USER, Vendor + @"\Old"));

            // An empty string written through WriteMulti is stored with the multi-string kind.
            lightning.WriteMulti(cLightning.ROOT_KEY.HKEY_CURRENT_USER, Vendor, "VDD", "");
            Assert.Equal(RegistryValueKind.MultiString, Registry.CurrentUser.OpenSubKey(Vendor).GetValueKind("VDD"));
        }
    }
}
