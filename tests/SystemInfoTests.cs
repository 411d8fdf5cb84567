/*
 * Runs the system information view model's scan against a processor name written to
 * HKEY_LOCAL_MACHINE, then checks the hardware and software texts and the scan and visibility
 * flags. The scan finishes on another thread, so completion is seen when EnableDisable turns true.
 */
using System;
using System.IO;
using System.Threading;
using JalnoFen.Common.Utility;
using JalnoFen.Tuneup.ViewModels;
using Microsoft.Win32;
using Xunit;

namespace JalnoFen.Tests
{
    public class SystemInfoTests
    {
        private const string Processor = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";

        [Fact]
        public void ScanFillsTheSoftwareAndHardwareTextsThenRunsTheSecurityChecks()
        {
            // The key must be absent at the start, so the finally block deletes only what this
            // test made.
            Assert.Null(Registry.LocalMachine.OpenSubKey(Processor));
            // The scan may create this log folder; it is deleted afterwards only if it was not
            // there before.
            string logFolder = CommonUtility.CommonAppDataPath() + @"\TechGenie";
            bool logFolderWasThere = Directory.Exists(logFolder);
            Registry.LocalMachine.CreateSubKey(Processor).SetValue("ProcessorNameString", "Test CPU @ 3.00GHz");
            try
            {
                PCOptimizerSystemInfoViewModel viewModel = new PCOptimizerSystemInfoViewModel();
                ManualResetEvent done = new ManualResetEvent(false);
                // Subscribed before Execute so that the change to true cannot be missed.
                viewModel.PropertyChanged += (s, e) => { if (e.PropertyName == "EnableDisable" && viewModel.EnableDisable) done.Set(); };

                viewModel.ScanNowCommand.Execute(null);

                // A scan that never finishes fails after 60 seconds.
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
                Assert.Equal("CPU: Test CPU @ 3.00GHz", viewModel.CPUName);
                Assert.Equal("Machine Name: " + Environment.MachineName, viewModel.MachineName);
                // Only the prefix is checked, because the width and height depend on the display.
                Assert.StartsWith("Monitor Size: {Width=", viewModel.SystemMonitorSize);
                Assert.Equal("User Name: " + Environment.UserName, viewModel.UserName);
                Assert.True(viewModel.DetailSoftwareScan && viewModel.DetailHarwareScan && viewModel.DetailAntivirusScan && viewModel.DetailFireWallScan);
                Assert.True(viewModel.BackVisibility && viewModel.ShareVisibility);
            }
            finally
            {
                TestRegistry.Remove(Registry.LocalMachine, Processor);
                if (!logFolderWasThere && Directory.Exists(logFolder))
                    Directory.Delete(logFolder, true);
            }
        }
    }
}
