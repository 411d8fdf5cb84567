/*
 * Holds shared file names, paths, display titles, formats and numeric identifiers as constants and
 * static fields. Most file names are relative and get joined to a base folder elsewhere; for
 * example, FirewallUtil.FirewallFilePath prefixes CommonUtility.CommonAppDataPath() and a
 * backslash to XML_FILE_NAME_FIREWALL. The anti-spam paths are the exception: they are built as
 * full paths once, at type initialization, under the machine-wide common application data folder.
 */
using System;

namespace JalnoFen.Common.Utility
{
    public class CommonNames
    {
        /// <summary>
        /// Some names carry a subfolder prefix and others are bare file names. The PARENTAL name
        /// and its _DUPLICATE variant refer to the same file name, with and without that prefix.
        /// </summary>
        public const string XML_FILE_NAME_PARENTAL = "MaxOptimizer\\Parental.xml";
        public const string XML_FILE_NAME_PARENTAL_DUPLICATE = "Parental.xml";
        public const string XML_FILE_NAME_PRODUCTINFO = "Product.xml";
        public const string XML_FILE_NAME_ANTISPAM = "Spam.xml";
        public const string XML_FILE_NAME_CONFIGURATION = "MaxOptimizer\\AVConfig.xml";
        public const string XML_FILE_NAME_Snooze = "AVSnooze.xml";

        /// <summary>
        /// This is static readonly rather than const because its value comes from a runtime folder
        /// lookup. The trailing backslash lets file names be appended directly:
        /// XML_FILE_PATH_ANTISPAM becomes the common data folder, then this subfolder, then
        /// Spam.xml.
        /// </summary>
        public static readonly string XML_FOLDER_PATH_ANITSPAM = Environment.GetFolderPath((Environment.SpecialFolder.CommonApplicationData)) + "\\MivoVik\\";
        public static readonly String XML_FILE_PATH_ANTISPAM = XML_FOLDER_PATH_ANITSPAM + "Spam.xml";
        /// <summary>
        /// The anti-spam event log sits in the same folder as Spam.xml. EVENT_FILE_NAME_AntiSpam
        /// holds the same file name in bare form.
        /// </summary>
        public static readonly String XML_EVENT_LOG_FILE_PATH_ANTISPAM = XML_FOLDER_PATH_ANITSPAM + "AntiSpamEvents.txt";
        public const string EVENT_FILE_NAME_PARENTAL = "MaxOptimizer\\ParentalEvents.txt";
        public const string EVENT_FILE_NAME_ANTIVIRUS = "AVEvents.txt";
        public const string EVENT_FILE_NAME_AntiSpam = "AntiSpamEvents.txt";
        public const string PARENTALUPDATE_FILE_NAME = "ParentalUpdateStatus.txt";

        public const string PARENTAL_TITLE = "Parental";
        public const string DESKTOP_TITLE = "RemoteDesktop";
        public const string VIDEO_TITLE = "Self Help Video";
        public const string XML_FILE_NAME_FIREWALL = "MaxOptimizer\\Firewall.xml";
        public const string EVENT_FILE_NAME_ANTIVIRUSSCAN = "MaxOptimizer\\ScanEvents.log";
        public const string EVENT_FILE_NAME_ANTIVIRUSUPDATE = "MaxOptimizer\\UpdateEvents.log";
        public const string EVENT_FILE_NAME_PARENTALAPP = "MaxOptimizer\\ParentalAppEvents.txt";
        public const string XML_FILE_MASTER_CREDENTIAL = "MaxOptimizer\\8923aa8d-8dc7-4f82-bdaa-9aa3c661ba25.iyg";
        public const string EVENT_LOG_FILE_NAME_ANTIVIRUSSCAN = "MaxOptimizer\\ScanLogs.log";
        public const string XML_FILE_APP_INFRASTRUCTURE = "MaxOptimizer\\AppInfrastructureUserCredential.xml";
        public const string PARENTALPATH = "Parental";
        public const string AVPATH = "AV";
        public const string SPAMPATH = "SPAM";
        /// <summary>
        /// HH is the 24-hour clock: a time of 14:05 prints as 14:05.
        /// </summary>
        public const string DATETIMEFORMAT = "dd-MMM-yyyy HH:mm";
        public const string DefaultSpamFolder = "Select Folder";
        public const string EmailWaterMark = "email@domain.com";
        public const string DomainWaterMark = "domain.com";

        public const string CryptoSecretKey = "<CRYPTO_SECRET_KEY>";
        public const string ProductURL = "http://products.example/webservicesv4/index.aspx?Action=AVGetProductCode&SubscriptionCode=C051000008";

        /// <summary>
        /// The "\n" splits the message onto two lines when it is displayed.
        /// </summary>
        public const String MESSAGE_THREAD_DETECTED = "You have some untreated infections" + "\n" + "do you want to treat them?";

        /// <summary>
        /// A WPF pack URI that points to an image resource compiled into the
        /// JalnoFen.Resources.StyleSet assembly.
        /// </summary>
        public const string NoImage = @"pack://application:,,,/JalnoFen.Resources.StyleSet;component/Images/Parental/NoImage.PNG";

        /// <summary>
        /// Unlike its neighbours, this is a mutable static field rather than a const, so any code
        /// can reassign it at run time.
        /// </summary>
        public static String APPLICATION_COMMAND_ARGUMENTS = "ApplicationCommandArguments";

        public const string XML_FILE_APP_INFRASTRUCTURE_Key = "<APP_INFRASTRUCTURE_KEY>";

        /// <summary>
        /// Numeric widget identifiers. The two security editions each have separate IDs for 32-bit
        /// and 64-bit builds.
        /// </summary>
        public const Int32 PCOPTIMIZER_WIDGETID = 708;
        public const Int32 PCOPTIMIZERPRO_WIDGETID = 709;
        public const Int32 BASIC_PC_SECURITY_32BIT_WIDGETID = 712;
        public const Int32 BASIC_PC_SECURITY_64BIT_WIDGETID = 713;
        public const Int32 PCSECURITYPRO_32BIT_WIDGETID = 714;
        public const Int32 PCSECURITYPRO_64BIT_WIDGETID = 715;
    }
}
