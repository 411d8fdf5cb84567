/*
 * Covers separate helpers: the trial expiry stored in the registry, DelegateCommand, failure
 * results when setting the firewall, the months between two days, text shortening, size
 * formatting, and loading a view into a Prism region.
 */
using System;
using System.Linq;
using JalnoFen.Common.BaseClasses;
using JalnoFen.Common.Command;
using JalnoFen.Common.Utility;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using Xunit;

namespace JalnoFen.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void DayExpiryPresentWithNoExpiryStoredReportsExpired()
        {
            // The key must be absent so the call sees no stored expiry, and the finally block then
            // deletes what it created.
            Assert.Null(Registry.CurrentUser.OpenSubKey(CommonUtility.globalPath));
            try
            {
                // With nothing stored, the day count is negative and "Use" is set to today's short
                // date.
                Assert.True(int.Parse(CommonUtility.dayExpiryPresent()) < 0);
                Assert.Equal(DateTime.Now.ToShortDateString(), Registry.CurrentUser.OpenSubKey(CommonUtility.globalPath).GetValue("Use"));
            }
            finally
            {
                TestRegistry.Remove(Registry.CurrentUser, CommonUtility.globalPath);
            }
        }

        [Fact]
        public void DelegateCommandRunsItsActionAndAsksCanExecute()
        {
            int runs = 0;
            bool allowed = false;
            // The second lambda is read on each CanExecute call, so later changes to allowed take
            // effect.
            DelegateCommand command = new DelegateCommand(() => runs++, () => allowed);
            int changes = 0;
            command.CanExecuteChanged += (s, e) => changes++;

            Assert.False(command.CanExecute(null));
            allowed = true;
            command.RaiseCanExecuteChanged();
            Assert.True(command.CanExecute(null));
            command.Execute("ignored");
            Assert.Equal(1, runs);
            // Only the explicit RaiseCanExecuteChanged call counts; CanExecute and Execute raise
            // no event.
            Assert.Equal(1, changes);
            // With no predicate, CanExecute is true, and a null action throws.
            Assert.True(new DelegateCommand(() => { }).CanExecute(null));
            Assert.Throws<ArgumentNullException>(() => new DelegateCommand(null));
        }

        [Fact]
        public void SetFireWallStatusIsFalseWhenTheUtilityCannotStart()
        {
            Assert.False(AVUtility.SetFireWallStatus(1));
            Assert.False(CommonUtility.SetFireWallStatus(1));
            // A launch that starts reports true, which shows the false results above come from a
            // failed start.
            Assert.True(AVUtility.LaunchCommandLineApp("true", ""));
        }

        [Fact]
        public void MonthsBetweenGivesTheFirstOfEachMonth()
        {
            // Going from the 15th of one December to the 2nd of the next February gives the 1st of
            // December, January and February, so both end months are included.
            Assert.Equal(new[] { new DateTime(2025, 12, 1), new DateTime(2026, 1, 1), new DateTime(2026, 2, 1) },
                CommonUtility.monthsBetween(new DateTime(2025, 12, 15), new DateTime(2026, 2, 2)).ToArray());
            // A start after the end gives no months.
            Assert.Empty(CommonUtility.monthsBetween(new DateTime(2026, 12, 14), new DateTime(2026, 10, 1)));
        }

        [Fact]
        public void HandleProgressBarLengthShortensLongText()
        {
            // With a limit of 10, twenty characters become six plus "...", nine in all, while
            // exactly ten are left as they are.
            Assert.Equal("abcdef...", CommonUtility.HandleProgressBarLength("abcdefghijklmnopqrst", 10));
            Assert.Equal("abcdefghij", CommonUtility.HandleProgressBarLength("abcdefghij", 10));
            // 1536 / 1024 = 1.5; the comma is replaced because some cultures write the decimal
            // point as one.
            Assert.Equal("1.5 KB", new CommonUtility().ConvertSize(1536, "KB").Replace(',', '.'));
        }
    
        [Fact]
        public void LoadModulePutsTheViewInTheRegionAndActivatesIt()
        {
            RegionManager regionManager = new RegionManager();
            regionManager.Add(new Region("MainRegion"));
            object view = new object();

            // The view must end up as the region's active view, the same instance that was passed.
            CommonMethodBase.LoadModule(regionManager, "MainRegion", view, "JalnoFen.Tuneup.Views.PCOptimizerMainView");

            Assert.Same(view, regionManager.Regions["MainRegion"].ActiveView);
        }
    }
}
