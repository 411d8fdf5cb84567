/*
 * Runs the settings and log helpers against files in a temporary folder that the constructor
 * creates and Dispose deletes with its contents. The checks cover default XML settings written on
 * first read, a round trip after an edit, a master credential file that must not hold readable XML
 * or the password, and caret-separated event logs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using JalnoFen.Common.Utility;
using Xunit;

namespace JalnoFen.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// A GUID suffix keeps each test instance in its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "settings" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ReadFromDisk_SpamWritesItsDefaultsAndReadsThemBack()
        {
            // The finally block deletes the shared antispam folder only when it did not exist
            // before, so a folder that was already there is kept.
            bool spamFolderWasThere = Directory.Exists(CommonNames.XML_FOLDER_PATH_ANITSPAM);
            string file = Path.Combine(folder, "Spam.xml");
            try
            {
                // The file does not exist yet, so this read is expected to create it with defaults
                // and return them.
                AntiSpam spam = CommonUtility.ReadFromDisk_Spam(file);

                Assert.True(File.Exists(file));
                Assert.Equal("ON", spam.Status);
                Assert.Equal("Normal", spam.GeneralSetting.Permissive);
                Assert.Equal("OFF", spam.GeneralSetting.SpanFilter.LinkFilter);
                Assert.Equal("Select Folder", spam.ToolbarSetting.EmailRule.SpamFolderPath);
                Assert.Equal("ON", spam.ToolbarSetting.NotificationRule.AutomaticallyMoveToSpam);
                Assert.Empty(spam.WhiteList.WEmails);

                // A list entry is added and written back, so the reread checks that lists survive
                // the XML round trip.
                spam.BlackList.BEmails.Add("spam@domain.com");
                Assert.True(CommonUtility.WriteToXML_Spam(spam, file));
                Assert.Equal(new[] { "spam@domain.com" }, CommonUtility.ReadFromDisk_Spam(file).BlackList.BEmails);
            }
            finally
            {
                if (!spamFolderWasThere && Directory.Exists(CommonNames.XML_FOLDER_PATH_ANITSPAM))
                    Directory.Delete(CommonNames.XML_FOLDER_PATH_ANITSPAM, true);
            }
        }

        [Fact]
        public void MasterCredentialRoundTripsEncrypted()
        {
            string file = Path.Combine(folder, "credential.iyg");
            // A missing file still yields a credential object, with a null password.
            Assert.Null(CommonUtility.ReadFromDisk_MasterPassword(file)._password);

            MasterCredential credential = new MasterCredential { _password = "s3cret", SecurityQuestion = "Pet?", SecurityAnswer = "Rex" };
            CommonUtility.WriteToXML_MasterPassword(credential, file);

            // The raw bytes, read as ASCII, must hold neither the plain password nor the XML root
            // element, so the file is not plain XML.
            Assert.DoesNotContain("s3cret", Encoding.ASCII.GetString(File.ReadAllBytes(file)));
            Assert.DoesNotContain("<MasterCredential", Encoding.ASCII.GetString(File.ReadAllBytes(file)));
            MasterCredential read = CommonUtility.ReadFromDisk_MasterPassword(file);
            Assert.Equal("s3cret", read._password);
            Assert.Equal("Rex", read.SecurityAnswer);
        }

        [Fact]
        public void FirewallSettingsAreCreatedWhenMissing()
        {
            string file = Path.Combine(folder, "Firewall.xml");
            Firewall firewall = FirewallUtil.ReadFromDisk_Firewall(file);
            Assert.NotNull(firewall.Rules);
            Assert.NotNull(firewall.Settings);
            Assert.True(FirewallUtil.CheckFileExistance(file));
        }

        [Fact]
        public void EventLogsReadBackWhatWasWrittenAndSkipShortLines()
        {
            string file = Path.Combine(folder, "events.txt");
            CommonUtility.WriteEvents("anna", "blocked site", file);
            // A line with only two '^' fields sits between two real entries and must be skipped by
            // the reader.
            File.AppendAllText(file, "short^line" + Environment.NewLine);
            CommonUtility.WriteEvents("ben", "allowed site", file);

            var events = CommonUtility.ReadEventLog(file);

            // Both entries can share a second, so names are sorted before comparing.
            Assert.Equal(new[] { "anna", "ben" }, events.Select(e => e.Uname).OrderBy(u => u));
            Assert.Equal("blocked site", events.Single(e => e.Uname == "anna").Content);
            // "dd/MMM/yyyy" is 2+1+3+1+4 = 11 characters, the date part at the start of each
            // stored timestamp.
            Assert.Equal(DateTime.Now.ToString("dd/MMM/yyyy"), events[0].Datetime.Substring(0, 11));
            string december = new DateTime(2026, 12, 20, 9, 0, 0).ToString("dd/MMM/yyyy HH:mm:ss");
            string january = new DateTime(2027, 1, 5, 21, 0, 0).ToString("dd/MMM/yyyy HH:mm:ss");
            // The file now lists the December entry before the January one; the reader must return
            // January first, the reverse of file order.
            File.WriteAllText(file, "dec^x^" + december + Environment.NewLine + "jan^y^" + january + Environment.NewLine);
            Assert.Equal(new[] { "jan", "dec" }, CommonUtility.ReadEventLog(file).Select(e => e.Uname));
            // Pins DATETIMEFORMAT to a day-month abbreviation-year, hour:minute layout under the
            // invariant culture.
            Assert.Equal("14-Dec-2026 14:05", new DateTime(2026, 12, 14, 14, 5, 0).ToString(CommonNames.DATETIMEFORMAT, CultureInfo.InvariantCulture));

            string spamFile = Path.Combine(folder, "spam.txt");
            IOUtility.WriteTotFile(spamFile, new StringBuilder("Offer^a@b.com^Blacklisted^01/Jan/2026 10:00:00"));
            // Single below passes only if both writes append and the three-field line is dropped,
            // so an antispam entry needs four fields.
            IOUtility.WriteTotFile(spamFile, new StringBuilder("x^y^z"));
            var spam = CommonUtility.ReadAntiSpamEventLog(spamFile).Single();
            Assert.Equal("Blacklisted", spam.ReasonForBlockage);
            // A missing log file gives an empty list, not an exception.
            Assert.Empty(CommonUtility.ReadEventLog(Path.Combine(folder, "none.txt")));
        }
    }
}
