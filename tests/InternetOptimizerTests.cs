/*
 * Runs the internet optimizer logic against registry keys the tests own; xUnit builds a new
 * instance per test, so the constructor asserts before each test that none of the listed keys is
 * in either hive, and Dispose removes them from both hives afterwards. One test seeds three
 * values, expects a scan to report what differs or is missing in each area and a fix to write it,
 * after which a rescan finds nothing. Another shows that a cancel set during a scan ends it. The
 * last checks that launching a tool with large output still returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JalnoFen.Common.Utility;
using JalnoFen.Tuneup.Common.InternetOptimizer;
using JalnoFen.Tuneup.Models.InternetOptimizer;
using MaxOptimizerNotification.Common.InternetOptimizer;
using Microsoft.Win32;
using Xunit;

namespace JalnoFen.Tests
{
    public class InternetOptimizerTests : IDisposable
    {
        /// <summary>
        /// Keys the tests seed or expect the fix to write under; each is removed from both hives
        /// after every test.
        /// </summary>
        private static readonly string[] Keys =
        {
            @"SOFTWARE\Microsoft\Internet Explorer", @"SOFTWARE\Policies\Microsoft\Windows",
            @"Software\Policies\Microsoft\Windows\CurrentVersion", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings",
            @"SYSTEM\CurrentControlSet\Services\Tcpip", @"SYSTEM\CurrentControlSet\Services\Dnscache",
            @"SYSTEM\CurrentControlSet\Services\LanmanServer", @"SYSTEM\CurrentControlSet\Control\Session Manager"
        };

        public InternetOptimizerTests()
        {
            // Fails at once rather than run on a key that is already there, since Dispose would
            // delete it.
            foreach (string key in Keys)
                Assert.True(Registry.LocalMachine.OpenSubKey(key) == null && Registry.CurrentUser.OpenSubKey(key) == null, key + " is there already");
        }

        public void Dispose()
        {
            foreach (string key in Keys)
            {
                TestRegistry.Remove(Registry.LocalMachine, key);
                TestRegistry.Remove(Registry.CurrentUser, key);
            }
        }

        /// <summary>
        /// Hooks all eight events; only the status labels are kept, in the order they are raised.
        /// </summary>
        private static InternetOptimizerBL NewBL(List<string> statuses)
        {
            InternetOptimizerBL bl = new InternetOptimizerBL();
            bl.IOStatusChange += statuses.Add;
            bl.IOProgressBarChange += label => { };
            // One no-op counter serves all six count events.
            InternetOptimizerBL.IOCounterDelegate counted = count => { };
            bl.BrowserCountChange += counted;
            bl.DNSCountChange += counted;
            bl.TCPCountChange += counted;
            bl.MTUCountChange += counted;
            bl.TrafficCountChange += counted;
            bl.DelayCountChange += counted;
            return bl;
        }

        [Fact]
        public void ScanReportsTheValuesThatDifferOrAreMissingAndFixWritesThem()
        {
            // Three seeded values; only DisableSecuritySettingsCheck is expected back, as the lone
            // Browser item, with value 1.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Security").SetValue("DisableSecuritySettingsCheck", 1);
            Registry.CurrentUser.CreateSubKey(@"Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3").SetValue("1001", 1);
            Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\ServiceProvider").SetValue("LocalPriority", 4);
            List<string> statuses = new List<string>();
            InternetOptimizerBL bl = NewBL(statuses);
            // Saved here and restored once the fix has run.
            string programFilesX86 = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            // The browser fix looks for the 32-bit browser there, as on 64-bit Windows.
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", Path.GetTempPath());

            // All six areas are on; the result is keyed Browser, DNSCaching, TCP, MTU, Traffic and
            // Delay, while the status labels use DNS for the second area.
            Dictionary<string, List<InternetOptimizerModel>> found = bl.ScanInternetOptimizer(true, true, true, true, true, true);

            InternetOptimizerModel browser = found["Browser"].Single();
            // The expected key name ends with a space, so it is compared as reported; the DNS list
            // below trims instead.
            Assert.Equal("DisableSecuritySettingsCheck ", browser.KeyName);
            Assert.Equal("1", browser.KeyValue);
            // The seven DNS names come in this fixed order, and none of them is present in the
            // fresh keys, so each counts as missing.
            Assert.Equal(new[] { "HostsPriority", "DnsPriority", "NetbtPriority", "MaxNegativeCacheTtl", "NegativeCacheTime", "NetFailureCacheTime", "NegativeSOACacheTime" },
                found["DNSCaching"].Select(m => m.KeyName.Trim()));
            foreach (string area in new[] { "TCP", "MTU", "Traffic", "Delay" })
                Assert.NotEmpty(found[area]);
            Assert.Equal(new[] { "Browser", "DNS", "TCP", "MTU", "Traffic", "Delay" }, statuses);

            InternetOptimizerFixModel fixedAreas = bl.FixInternetOptimizer(true, true, true, true, true, true);
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", programFilesX86);

            // Each of the six flags is expected true, one for each area requested.
            Assert.Equal(new[] { true, true, true, true, true, true }, new[] { fixedAreas.BrowserOptimization, fixedAreas.DNSCaching, fixedAreas.TCPOptimization,
                fixedAreas.MTUTTL, fixedAreas.TrafficPrioritization, fixedAreas.NetworkDelay });
            // The fix is expected to turn the seeded 1 into 0.
            Assert.Equal(0, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Security").GetValue("DisableSecuritySettingsCheck"));
            // A rescan after the fix finds nothing in any area.
            Assert.All(bl.ScanInternetOptimizer(true, true, true, true, true, true), area => Assert.Empty(area.Value));
        }

        [Fact]
        public void ProcessCancelSetDuringAScanStopsItAfterTheCurrentArea()
        {
            List<string> statuses = new List<string>();
            InternetOptimizerBL bl = NewBL(statuses);
            // Cancels on the first status label. With Browser off that label is DNS, so the scan
            // stops after DNS and the result holds DNSCaching alone.
            bl.IOStatusChange += label => bl.ProcessCancel = true;

            Dictionary<string, List<InternetOptimizerModel>> found = bl.ScanInternetOptimizer(false, true, true, true, true, true);

            Assert.Equal(new[] { "DNSCaching" }, found.Keys);
            Assert.Equal(new[] { "DNS" }, statuses);
        }

        [Fact]
        public void LaunchCommandLineAppReturnsWhenTheToolPrintsMoreThanAPipeHolds()
        {
            // seq prints 200000 lines, far more than a pipe buffer holds; a launcher that waits
            // for exit before reading would hang, and the 30 second wait catches that. Both
            // launchers are checked.
            Assert.True(Task.Run(() => InternetOptimizerFunctions.LaunchCommandLineApp("seq", "200000")).Wait(TimeSpan.FromSeconds(30)));
            Assert.True(Task.Run(() => CommonUtility.LaunchCommandLineApp("seq", "200000")).Wait(TimeSpan.FromSeconds(30)));
        }
    }
}
