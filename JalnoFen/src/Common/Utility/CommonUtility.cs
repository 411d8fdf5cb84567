/*
 * Static helpers that load and save settings objects (accounts, product, anti-spam, firewall,
 * configuration, master credential) as XML files, and create a default file first when an
 * anti-spam, firewall or credential file is missing. They also run helper executables from the
 * assembly's own directory and wait for them to exit, and they read and write '^'-separated event
 * log lines whose date format must match between writer and reader. File paths are built either
 * from that directory or from the common application data folder. The registry key in globalPath
 * holds the "Use" and "Expiry" dates that dayExpiryPresent compares. CommonCategories supplies
 * fixed category and status names.
 */
using Microsoft.Win32;
using JalnoFen.Parental.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace JalnoFen.Common.Utility
{
    public class CommonUtility
    {
        /// <summary>
        /// Built from the assembly's CodeBase, which is a URI, not from the plain file path that
        /// Location gives in CurrentDirectory; it is per instance.
        /// </summary>
        private string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString());
        /// <summary>
        /// A subkey under HKEY_CURRENT_USER; dayExpiryPresent opens or creates it and reads and
        /// writes the "Use" and "Expiry" values there.
        /// </summary>
        public static string globalPath = "Software\\Max\\Protection";
        /// <summary>
        /// Returns true once Save returns; there is no try block here, so anything Save throws
        /// reaches the caller, which also holds for the other WriteTo and Read helpers that lack
        /// one.
        /// </summary>
        public static bool WriteToXML(Accounts accObj, string XML_FILE_NAME)
        {
            ObjectXMLSerializer<Accounts>.Save(accObj, XML_FILE_NAME);
            return true;
        }

        public static bool WriteToXML_Product(Product product, string XML_FILE_NAME)
        {
            ObjectXMLSerializer<Product>.Save(product, XML_FILE_NAME);
            return true;
        }

        /// <summary>
        /// Returns the whole number of days from today to the stored expiry date, as text; the
        /// first call also records today's date under "Use".
        /// </summary>
        public static string dayExpiryPresent()
        {
            DateTime _date = DateTime.Now;
            string presentDate = _date.ToShortDateString();
            Convert.ToDateTime(presentDate);
            RegistryKey regKey = Registry.CurrentUser;
            regKey = regKey.CreateSubKey(globalPath);
            // Today's date is written before it is read back, so the "Use" value compared below
            // always equals today and not any earlier stored date.
            regKey.SetValue("Use", presentDate);
            string presentDateString = (string)regKey.GetValue("Use");
            DateTime presentDateCheck = Convert.ToDateTime(presentDateString);
            string expiryDate = (string)regKey.GetValue("Expiry");
            DateTime expiryCheck = Convert.ToDateTime(expiryDate);
            // Both sides come from short date strings, so the difference is whole days: an expiry
            // ten days ahead gives "10.00:00:00", which splits to "10".
            TimeSpan check = expiryCheck - presentDateCheck;
            string paymentExp = check.ToString();
            // With no day part, for example expiry equal to today, TimeSpan prints "00:00:00" and
            // the first piece is "00"; a past expiry such as three days ago gives "-3".
            string[] expiryDays = paymentExp.Split(new string[] { ".", ":" }, StringSplitOptions.None);
            return expiryDays[0];
        }

        public static Accounts ReadFromDisk(string XML_FILE_NAME)
        {
            return ObjectXMLSerializer<Accounts>.Load(XML_FILE_NAME);
        }

        /// <summary>
        /// When the file is missing, a default AntiSpam with empty white and black lists, the main
        /// status ON and every content filter OFF is written first, and then the object is always
        /// loaded from the file.
        /// </summary>
        public static AntiSpam ReadFromDisk_Spam(string XML_FILE_NAME)
        {
            AntiSpam spamObj;
            if (!System.IO.File.Exists(XML_FILE_NAME))
            {
                spamObj = new AntiSpam();
                spamObj.Status = "ON";
                spamObj.WhiteList = new WhiteList();
                spamObj.WhiteList.WEmails = new ObservableCollection<string>();
                spamObj.WhiteList.WDomain = new ObservableCollection<string>();
                spamObj.BlackList = new BlackList();
                spamObj.BlackList.BEmails = new ObservableCollection<string>();
                spamObj.BlackList.BDomain = new ObservableCollection<string>();
                spamObj.GeneralSetting = new GeneralSetting();
                spamObj.GeneralSetting.SenstiveLevel = "ON";
                spamObj.GeneralSetting.Permissive = "Normal";
                spamObj.GeneralSetting.SpanFilter = new SpamFilter();
                spamObj.GeneralSetting.SpanFilter.HeuristicFilter = "OFF";
                spamObj.GeneralSetting.SpanFilter.LinkFilter = "OFF";
                spamObj.GeneralSetting.SpanFilter.AsianCharacter = "OFF";
                spamObj.GeneralSetting.SpanFilter.CyrillicCharacters = "OFF";
                spamObj.GeneralSetting.SpanFilter.ExplicitContent = "OFF";
                spamObj.ToolbarSetting = new ToolbarSetting();
                spamObj.ToolbarSetting.EmailRule = new EmailRule();
                spamObj.ToolbarSetting.EmailRule.MarkSpamEmailAsRead = "OFF";
                spamObj.ToolbarSetting.EmailRule.SpamFolderPath = "Select Folder";
                spamObj.ToolbarSetting.NotificationRule = new NotificationRule();
                spamObj.ToolbarSetting.NotificationRule.TrayNotificatinRule = "ON";
                spamObj.ToolbarSetting.NotificationRule.BlackWhiteListConfirmationRule = "ON";
                spamObj.ToolbarSetting.NotificationRule.AutomaticallyMoveToSpam = "ON";
                // The defaults are saved and then read back, so a new file and an existing one
                // both reach the caller through the same load call.
                WriteToXML_Spam(spamObj, XML_FILE_NAME);
            }

            spamObj = ObjectXMLSerializerUnEncrypted<AntiSpam>.Load(XML_FILE_NAME);

            return spamObj;
        }

        /// <summary>
        /// Creates the anti-spam folder from CommonNames when it is missing, then saves through the
        /// unencrypted serializer; any exception, from either step, gives false.
        /// </summary>
        public static bool WriteToXML_Spam(AntiSpam spamObj, string XML_FILE_NAME)
        {
            try
            {
                if (!Directory.Exists(CommonNames.XML_FOLDER_PATH_ANITSPAM))
                {
                    Directory.CreateDirectory(CommonNames.XML_FOLDER_PATH_ANITSPAM);
                }
                ObjectXMLSerializerUnEncrypted<AntiSpam>.Save(spamObj, XML_FILE_NAME);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public static string GetSubscriptionCode()
        {
            string code = string.Empty;

            return code;
        }

        /// <summary>
        /// To Get User account image from Document and settings folder
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetImageFromWindows(string name)
        {
            string path = string.Empty;

            try
            {
                // Builds the path from the root of the system drive, the user folder of the given
                // name and a bitmap with the same name; any exception leaves the empty string.
                path = Path.GetPathRoot(Environment.SystemDirectory) + @"\Users\" + name + @"\AppData\Local\Temp\" + name + ".bmp";
            }
            catch (Exception) { }

            return path;
        }

        public static string GetImageFromWindowsXP(string name)
        {
            string path = string.Empty;

            try
            {
                // Only the file name depends on the user; the folder is the shared account
                // pictures folder under All Users.
                path = Path.GetPathRoot(Environment.SystemDirectory) + @"\Documents and Settings\All Users\Application Data\Microsoft\User Account Pictures\" + name + ".bmp";
            }
            catch (Exception) { }

            return path;
        }

        /// <summary>
        /// To Get Status is OFF
        /// </summary>
        /// <returns></returns>
        public static string GetStatusOff()
        {
            // These texts match the "ON"/"OFF" values stored in settings objects such as the
            // anti-spam defaults above.
            return "OFF";
        }

        public static string GetStatusOn()
        {
            return "ON";
        }

        /// <summary>
        /// Runs AVUtility.exe from the assembly's directory; Status 0 gives the arguments -p "0"
        /// "1". The launch result is ignored, so callers cannot tell whether it started.
        /// </summary>
        public static void SetAVOnAccesStatus(int Status)
        {
            string AVPath = "\"" + CommonUtility.CurrentDirectory() + @"\" + "AVUtility.exe" + "\"";
            string param = @" -p """ + Status + @"""" + " \"1\"";
            LaunchCommandLineApp(AVPath, param);
        }

        public static DateTime GetAVLastUpdateDate()
        {
            DateTime date = new DateTime();
            try
            {
                // GetAVPath ends with a backslash, so the folder name can be appended directly.
                string updateFile = GetAVPath() + @"plugins\" + "update.txt";

                if (File.Exists(updateFile))
                {
                    date = File.GetLastWriteTime(updateFile);
                }
                else
                {
                    date = DateTime.Now;
                }
            }
            catch (Exception) { }
            return date;
        }

        public static string GetParentalPath()
        {
            return CommonAppDataPath();
        }

        /// <summary>
        /// A missing file is first filled with an empty Firewall that has new Rules and Settings
        /// objects; the result is then always loaded from the file.
        /// </summary>
        public static Firewall ReadFromDisk_Firewall(string XML_FILE_NAME)
        {
            Firewall fw;
            if (!System.IO.File.Exists(XML_FILE_NAME))
            {
                fw = new Firewall();
                fw.Rules = new Rules();
                fw.Settings = new Settings();
                WriteToXML_Firewall(fw, XML_FILE_NAME);
            }

            fw = ObjectXMLSerializerUnEncrypted<Firewall>.Load(XML_FILE_NAME);

            return fw;
        }

        /// <summary>
        /// Uses the unencrypted serializer, like the anti-spam file, whereas accounts, product,
        /// configuration and credential files use ObjectXMLSerializer.
        /// </summary>
        public static bool WriteToXML_Firewall(Firewall fwObj, string XML_FILE_NAME)
        {
            ObjectXMLSerializerUnEncrypted<Firewall>.Save(fwObj, XML_FILE_NAME);
            return true;
        }

        public static bool WriteConfigurationToXML(Configurations configObj, string XML_FILE_NAME)
        {
            ObjectXMLSerializer<Configurations>.Save(configObj, XML_FILE_NAME);
            return true;
        }

        public static Configurations ReadConfigurationFromDisk(string XML_FILE_NAME)
        {
            return ObjectXMLSerializer<Configurations>.Load(XML_FILE_NAME);
        }

        /// <summary>
        /// Returns null when AVConfig.xml is absent under the common application data folder's
        /// MaxOptimizer directory, or when the check or the load throws.
        /// </summary>
        public Configurations ReadConfigDataFromXML()
        {
            Configurations configObj = null;

            try
            {
                if (IsConfigured())
                {
                    configObj = ObjectXMLSerializer<Configurations>.Load(CommonAppDataPath() + @"\MaxOptimizer\" + "AVConfig.xml");
                }
            }
            catch (Exception) { }

            return configObj;
        }

        /// <summary>
        ///  Return true if the xml file  exists 
        /// </summary>
        /// <returns></returns>
        private bool IsConfigured()
        {
            // This checks the same path that ReadConfigDataFromXML loads, so a true result here is
            // what lets that method try the load.
            try
            {
                if (System.IO.File.Exists(CommonAppDataPath() + @"\MaxOptimizer\" + "AVConfig.xml"))
                {
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Reads lines of the form user^content^date; an empty list comes back when the file cannot
        /// be read.
        /// </summary>
        public static List<ParentalEventsLog> ReadEventLog(string FileName)
        {
            List<ParentalEventsLog> EventLog = new List<ParentalEventsLog>();
            try
            {
                char[] delimiterChars = { '^' };
                string[] Contents = IOUtility.ReadFromFile(FileName);
                foreach (string Text in Contents)
                {
                    string[] Line = Text.Split(delimiterChars);

                    // At least three fields are needed, and any extra ones are ignored; a date
                    // that does not parse makes the sort throw, which leaves the list unsorted in
                    // file order.
                    if (Line.Length > 2)
                    {
                        ParentalEventsLog ParentalEventLog = new ParentalEventsLog();
                        ParentalEventLog.Uname = Line[0];
                        ParentalEventLog.Content = Line[1];
                        ParentalEventLog.Datetime = Line[2];
                        EventLog.Add(ParentalEventLog);
                    }
                }
                // The dates are read in the format that WriteEvents writes, so the newest comes first.
                EventLog = EventLog.OrderByDescending(s => DateTime.ParseExact(s.Datetime, "dd/MMM/yyyy HH:mm:ss", CultureInfo.CurrentCulture)).ToList();
            }
            catch (Exception) { }
            return EventLog;
        }

        /// <summary>
        /// Reads lines of the form subject^sender^reason^date into a collection, newest first by
        /// text; a read failure gives an empty collection.
        /// </summary>
        public static ObservableCollection<AnitSpamEventLog> ReadAntiSpamEventLog(string FileName)
        {
            ObservableCollection<AnitSpamEventLog> AntiSpamLog = new ObservableCollection<AnitSpamEventLog>();
            List<AnitSpamEventLog> TempLog = new List<AnitSpamEventLog>();
            try
            {
                char[] delimiterChars = { '^' };
                string[] Contents = IOUtility.ReadFromFile(FileName);
                foreach (string Text in Contents)
                {
                    string[] Line = Text.Split(delimiterChars);

                    // A line with fewer than four fields is skipped.
                    if (Line.Length > 3)
                    {
                        AnitSpamEventLog AntiSpamEventLog = new AnitSpamEventLog();
                        AntiSpamEventLog.Subject = Line[0];
                        AntiSpamEventLog.SenderInfo = Line[1];
                        AntiSpamEventLog.ReasonForBlockage = Line[2];
                        AntiSpamEventLog.Datetime = Line[3];
                        TempLog.Add(AntiSpamEventLog);
                    }
                }

                // The dates are compared as strings, not parsed, so the order is by text,
                // character by character.
                TempLog = TempLog.OrderByDescending(s => s.Datetime).ToList();

                foreach (AnitSpamEventLog log in TempLog)
                {
                    AntiSpamLog.Add(log);
                }
            }
            catch (Exception) { }
            return AntiSpamLog;
        }

        public static bool CheckFileExistance(string XML_FILE_NAME)
        {
            if (System.IO.File.Exists(XML_FILE_NAME))
            {
                return true;
            }
            return false;
        }

        public static bool WriteToXML_MasterPassword(MasterCredential mcObj, string XML_FILE_NAME)
        {
            ObjectXMLSerializer<MasterCredential>.Save(mcObj, XML_FILE_NAME);
            return true;
        }

        /// <summary>
        /// A missing file is first written with an empty MasterCredential, so the load below always
        /// has a file to read.
        /// </summary>
        public static MasterCredential ReadFromDisk_MasterPassword(string XML_FILE_NAME)
        {
            MasterCredential mcObj;
            if (!System.IO.File.Exists(XML_FILE_NAME))
            {
                mcObj = new MasterCredential();
                WriteToXML_MasterPassword(mcObj, XML_FILE_NAME);
            }

            // The @ prefix makes a verbatim identifier; it names the same XML_FILE_NAME parameter.
            mcObj = ObjectXMLSerializer<MasterCredential>.Load(@XML_FILE_NAME);
            return mcObj;
        }

        /// <summary>
        /// Return the Global Path For Child
        /// </summary>
        /// <returns></returns>
        public static string ParentalPath()
        {
            // Gives the common application data folder followed by \MaxOptimizer\Parental.xml.
            return GetParentalPath() + @"\MaxOptimizer\" + "Parental.xml";
        }

        public static string CommonAppDataPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        public static string CurrentDirectory()
        {
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        public static string GetOSVersion()
        {
            int Version = Environment.OSVersion.Version.Major;

            switch (Version)
            {
                // Windows XP
                case 5:
                    return "Windows XP";
                //Windows Vista , Windows 7, Windows 8  
                case 6:
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        // Windows Vista
                        case 0:
                            return "Windows Vista";
                        // Windows 7
                        case 1:
                            return "Windows 7";
                        //Windows 8
                        case 2:
                            return "Windows 8";
                        default:
                            return "Windows Vista & above";
                    }
                default:
                    return "Unknown";
            }
        }

        public static string CurrentAssemblyLocation()
        {
            return Assembly.GetExecutingAssembly().Location;
        }

        /// <summary>
        /// Runs vcredist_x86.exe quietly only when vcredist.txt is missing beside the assembly; the
        /// marker file is created before the installer runs, so later calls skip it even if the
        /// install fails.
        /// </summary>
        public static void createtestfile()
        {
            string currentPath = CommonUtility.CurrentDirectory() + @"\" + "vcredist.txt";
            string vPath = "vcredist_x86.exe";

            if (!System.IO.File.Exists(currentPath))
            {
                // The marker stays open until the installer has exited, because
                // LaunchCommandLineApp waits inside this using block.
                using (System.IO.FileStream fs = System.IO.File.Create(currentPath))
                {
                    string param = "\"" + CommonUtility.CurrentDirectory() + @"\" + vPath + "\"" + " " + "/q";
                    // Runs the installer through cmd /C with the /q switch; the path is quoted so
                    // that spaces in the directory keep it as one argument.
                    CommonUtility.LaunchCommandLineApp("CMD.exe", "/C " + param);
                }
            }
        }

        public static string GetCurrentUserName()
        {
            // Environment.GetEnvironmentVariable returns null when USERNAME is not set.
            return System.Environment.GetEnvironmentVariable("USERNAME");
        }

        /// <summary>
        /// Starts the program with no window and waits for it to exit. Standard output is
        /// redirected and read to its end.
        /// </summary>
        public static bool LaunchCommandLineApp(string pro, string arg)
        {
            // Create the ProcessInfo object
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Process cmd starts or not
            startInfo.CreateNoWindow = true;
            // Not using system shell to start process
            startInfo.UseShellExecute = false;
            // The file name like notepad, cmd etc...
            startInfo.FileName = pro;
            // Redirect the output stream to catch on code, to suppress cmd window
            startInfo.RedirectStandardOutput = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // cmd.exe /C dir - / means switch so which means perform the operation inside the quotes and exit cmd appl
            startInfo.Arguments = arg;

            // A start failure, such as a missing executable, gives false.
            try
            {
                // Create a new process
                using (Process exeProcess = Process.Start(startInfo))
                {
                    // set the window puch to hidden after process initiated, can be set before also
                    exeProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    // All of the output is read before WaitForExit, because a child that fills the
                    // redirected pipe would otherwise block and the wait would never end.
                    exeProcess.StandardOutput.ReadToEnd();
                    // Wait untill process exit
                    exeProcess.WaitForExit();
                }
                // True means only that the process started and exited; its exit code is not
                // checked.
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Shows a normal window, redirects nothing and waits for exit; failures are swallowed and
        /// nothing is returned, so callers get no result.
        /// </summary>
        public static void LaunchCommandLineAppXP(string pro, string arg)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = false;
            startInfo.FileName = pro;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            startInfo.Arguments = arg;

            try
            {
                using (Process exeProcess = Process.Start(startInfo))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Write Events
        /// </summary>
        /// <param name="UserAccount"></param>
        /// <param name="Content"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static bool WriteEvents(string UserAccount, string Content, string FileName)
        {
            StringBuilder builder = new StringBuilder();
            // Gives user^content^date with the date as dd/MMM/yyyy HH:mm:ss, the format
            // ReadEventLog parses; a '^' inside the user or content shifts the fields that reader
            // sees.
            builder.Append(UserAccount).Append("^").Append(Content).Append("^").Append(DateTime.Now.ToString("dd/MMM/yyyy HH:mm:ss"));

            try
            {
                IOUtility.WriteTotFile(FileName, builder);
            }
            catch (Exception) { }

            // True comes back even when the write threw.
            return true;
        }

        /// <summary>
        /// Joins with a line break, not a comma: ("a", "b") gives "a", a newline, then "b"; when
        /// one side is null or empty the other comes back alone, and when both are, the result is
        /// empty.
        /// </summary>
        public static string ConcatenateStringWithComma(string firstString, string secondString)
        {
            StringBuilder builder = new StringBuilder();

            if (string.IsNullOrEmpty(secondString) && !string.IsNullOrEmpty(firstString))
            {
                builder.Append(firstString);
            }

            if (string.IsNullOrEmpty(firstString) && !string.IsNullOrEmpty(secondString))
            {
                builder.Append(secondString);
            }

            if (!string.IsNullOrEmpty(firstString) && !string.IsNullOrEmpty(secondString))
            {
                builder.Append(firstString);
                builder.AppendLine();
                builder.Append(secondString);
            }

            return builder.ToString();
        }

        public static string getProcessorVersion()
        {
            // The pointer size of the running process decides this, so a 32-bit process on a
            // 64-bit system gives "32 bit".
            if (Marshal.SizeOf(typeof(IntPtr)) == 8)
            {
                return "64 bit";
            }
            else
            {
                return "32 bit";
            }
        }

        public static string GetCAssemblyLocation(string AssemblyLocation)
        {
            // Joins the assembly's directory and the given relative name with a backslash.
            return CommonUtility.CurrentDirectory() + @"\" + AssemblyLocation;
        }

        /// <summary>
        /// A longer string is cut to RequiredLength - 4 characters plus "...": "abcdefghij" with 8
        /// gives "abcd...". When str is longer, RequiredLength must be at least 4, or Substring
        /// throws.
        /// </summary>
        public static string HandleProgressBarLength(string str, int RequiredLength)
        {
            if (str.Length > RequiredLength)
            {
                return str.Substring(0, RequiredLength - 4) + "...";
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// Returns a double; ConvertSize uses it with 1024 to get 1073741824 bytes per GB.
        /// </summary>
        public double CalculateCube(int number)
        {
            return Math.Pow(number, 3);
        }

        /// <summary>
        /// Divides by the unit size and rounds to two places: 1572864 with "MB" gives "1.5 MB".
        /// "BY" keeps the value as it is, with " BY" added.
        /// </summary>
        public string ConvertSize(double bytes, string type)
        {
            string name;
            try
            {
                switch (type)
                {
                    case "BY":
                        name = Convert.ToString(Math.Round(bytes, 2)) + " BY";
                        break;
                    case "KB":
                        name = Convert.ToString(Math.Round((bytes / 1024), 2)) + " KB";
                        break;
                    case "MB":
                        name = Convert.ToString(Math.Round((bytes / 1048576), 2)) + " MB";
                        break;
                    case "GB":
                        name = Convert.ToString(Math.Round((bytes / CalculateCube(1024)), 2)) + " GB";
                        break;
                    default:
                        // An unknown or null type gives the bare number with no unit.
                        name = bytes.ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the console, and an empty string is returned.
                Console.WriteLine(ex.Message);
                name = string.Empty;
            }

            return name;
        }

        /// <summary>
        /// Yields the first day of each month from d0's month through d1's month inclusive,
        /// ignoring days and times.
        /// </summary>
        public static IEnumerable<DateTime> monthsBetween(DateTime d0, DateTime d1)
        {
            // d0 in January and d1 in March of the same year gives 0*12 + (3 - 1 + 1) = 3 months;
            // Math.Max turns a d1 earlier than d0 into an empty sequence.
            return Enumerable.Range(0, Math.Max(0, (d1.Year - d0.Year) * 12 + (d1.Month - d0.Month + 1)))
                             .Select(m => new DateTime(d0.Year, d0.Month, 1).AddMonths(m));
        }

        /// <summary>
        /// Runs FWUtility.exe with "-s" and the quoted status, and waits for it to exit; false when
        /// it could not be started.
        /// </summary>
        public static bool SetFireWallStatus(int Status)
        {
            string FWPath = "\"" + CommonUtility.CurrentDirectory() + @"\" + "FWUtility.exe" + "\"";
            string param = @" -s """ + Status + @"""";
            return CommonUtility.LaunchCommandLineApp(FWPath, param);
        }

        /// <summary>
        /// A static flag shared by the whole process; it starts false and is changed only by
        /// callers.
        /// </summary>
        public static bool IsFirewallInitialized
        {
            get;
            set;
        }

        public static string GetAVPath()
        {
            // The trailing backslash lets callers append file and folder names directly.
            return CommonUtility.CurrentDirectory() + @"\";
        }

        /// <summary>
        /// A static value shared process-wide; it is null until a caller sets it.
        /// </summary>
        public static FirewallGeneralEvent GetCurrentGeneralEvent
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Fixed category names as instance methods, plus the "Block" and "Allow" status texts; each
    /// call returns the same literal.
    /// </summary>
    public class CommonCategories
    {
        public string WebProxy()
        {
            return "Web Proxy";
        }

        public string Tabloid()
        {
            return "Tabloid";
        }

        public string Hate()
        {
            return "Hate";
        }

        public string Gambling()
        {
            return "Gambling";
        }

        public string Drugs()
        {
            return "Drugs";
        }

        public string OnlineShop()
        {
            return "Online Shop";
        }

        public string OnlinePay()
        {
            return "Online Pay";
        }

        public string SocialNetworks()
        {
            return "Social Networks";
        }

        public string OnlineDating()
        {
            return "Online Dating";
        }

        public string IM()
        {
            return "IM";
        }

        public string SearchEngines()
        {
            return "Search Engines";
        }

        public string RegionalTLD()
        {
            return "Regional TLD";
        }

        public string News()
        {
            return "News";
        }

        public string Pornography()
        {
            return "Pornography";
        }

        public string MatureContent()
        {
            return "Mature Content";
        }

        public string Religious()
        {
            return "Religious";
        }

        public string Suicide()
        {
            return "Suicide";
        }

        public string Health()
        {
            return "Health";
        }

        public string ViolentCartoons()
        {
            return "Violent Cartoons";
        }

        public string Blogs()
        {
            return "Blogs";
        }

        public string FileSharing()
        {
            return "File Sharing";
        }

        public string Weapons()
        {
            return "Weapons";
        }

        public string Hacking()
        {
            return "Hacking";
        }

        public string Scams()
        {
            return "Scams";
        }

        public string CasualGames()
        {
            return "Casual Games";
        }

        public string ComputerGames()
        {
            return "Computer Games";
        }

        public string Narcotics()
        {
            return "Narcotics";
        }

        public string OnlineVideo()
        {
            return "Online Video";
        }

        public string OnlinePhoto()
        {
            return "Online Photo";
        }

        public string OnlineGames()
        {
            return "Online Games";
        }

        public string Games()
        {
            return "Games";
        }

        public string Illegal()
        {
            return "Illegal";
        }

        public string Video()
        {
            return "Video";
        }

        public string IsFilter()
        {
            return "IsFilter";
        }

        public string StatusBlock()
        {
            return "Block";
        }
        public string StatusAllow()
        {
            return "Allow";
        }
    }
}
