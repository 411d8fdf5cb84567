/*
 * Points userprofile and ALLUSERSPROFILE at a fresh temp folder for each test, then restores both
 * and deletes the folder. The test checks that the junk helper lists files from the temp and
 * error-report folders with their names and sizes, marked as checked, and that deletion removes
 * only the items still checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalnoFen.Views;
using Xunit;

namespace JalnoFen.Tests
{
    public class JunkTests : IDisposable
    {
        /// <summary>
        /// A new folder for each instance, so files from another run cannot mix in.
        /// </summary>
        private readonly string profile = Path.Combine(Path.GetTempPath(), "junk" + Guid.NewGuid().ToString("N"));
        private readonly string oldProfile = Environment.GetEnvironmentVariable("userprofile");
        private readonly string oldAllUsers = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");

        public JunkTests()
        {
            Environment.SetEnvironmentVariable("userprofile", profile);
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", Path.Combine(profile, "all"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("userprofile", oldProfile);
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", oldAllUsers);
            Directory.Delete(profile, true);
        }

        private string MakeFile(string folder, string name, int size)
        {
            string dir = Path.Combine(profile, folder);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        [Fact]
        public void GetJunkItemsListsTempFilesAndDeleteJunkItemsDeletesOnlyTheChecked()
        {
            // The temp file sits one folder below Temp, so the listing must reach into subfolders;
            // the report goes under all, which ALLUSERSPROFILE now names.
            string temp = MakeFile("AppData/Local/Temp/sub", "a.tmp", 10);
            string report = MakeFile("all/Microsoft/Windows/WER/ReportQueue", "crash.wer", 3000);
            JunkHelper helper = new JunkHelper();
            List<string> paths = new List<string>();
            List<string> status = new List<string>();
            helper.CurrentPath += paths.Add;
            helper.JunkCountStatus += count => { };
            helper.IOStatusChange += status.Add;

            List<JunkMetaData> items = helper.GetJunkItems();

            JunkMetaData tempItem = items.Single(i => i.FileLocation == temp);
            JunkMetaData reportItem = items.Single(i => i.FileLocation == report);
            Assert.Equal("a.tmp", tempItem.FileName);
            // Sizes under 1 KB read as bytes with the suffix BY; 3000 bytes is 3000 / 1024 =
            // 2.9296875, shown as 2.93 KB.
            Assert.Equal("10 BY", tempItem.Size);
            Assert.Equal(Math.Round(3000 / 1024d, 2) + " KB", reportItem.Size);
            Assert.True(tempItem.Checked && reportItem.Checked);
            // CurrentPath reports the Temp folder as userprofile joined with backslashes.
            Assert.Contains(Environment.GetEnvironmentVariable("userprofile") + "\\AppData\\Local\\Temp", paths);

            // The report is passed in but unchecked, so it stays on disk; FixStart and FixEnd
            // bracket the deletion.
            reportItem.Checked = false;
            Assert.True(helper.DeleteJunkItems(new List<JunkMetaData> { tempItem, reportItem }));

            Assert.False(File.Exists(temp));
            Assert.True(File.Exists(report));
            Assert.Equal(new[] { "FixStart", "FixEnd" }, status);
        }
    }
}
