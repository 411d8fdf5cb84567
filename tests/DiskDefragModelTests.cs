/*
 * Checks a drive model's ChangeStateCommand: it can run, it turns an unset IsChecked into false
 * and keeps true as true, and each assignment or run raises one IsChecked change while the display
 * fields stay as set.
 */
using System.Collections.Generic;
using JalnoFen.Tuneup.Models;
using Xunit;

namespace JalnoFen.Tests
{
    public class DiskDefragModelTests
    {
        [Fact]
        public void ChangeStateCommandKeepsTheCheckAndTurnsNullToFalse()
        {
            PCOptimizerDiskDefragModel drive = new PCOptimizerDiskDefragModel { Name = "C:", FormattedName = "Local Disk (C:)", FreeSpaceVStotalSpace = "10 GB free of 50 GB" };
            List<string> changed = new List<string>();
            drive.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            Assert.True(drive.ChangeStateCommand.CanExecute(null));
            drive.IsChecked = null;
            drive.ChangeStateCommand.Execute(null);
            Assert.False(drive.IsChecked.Value);
            drive.IsChecked = true;
            drive.ChangeStateCommand.Execute(null);
            Assert.True(drive.IsChecked.Value);

            // Four names: the two assignments and the two runs each raise IsChecked once, the
            // second run even though the value stays true.
            Assert.Equal(new[] { "IsChecked", "IsChecked", "IsChecked", "IsChecked" }, changed);
            Assert.Equal("Local Disk (C:)", drive.FormattedName);
            Assert.True(drive.IsEnabled);
        }
    }
}
