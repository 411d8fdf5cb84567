/*
 * Loads and saves the firewall configuration as unencrypted XML at a fixed path under the common
 * app data folder. On the first read it creates a default file, so a load always has something to
 * deserialize. FirewallConfig re-reads the file on every access, so each access returns a new
 * object, and changes must be written back through WriteToXML_Firewall.
 */
using JalnoFen.Common.ViewModels;
using System.IO;
using System.Xml.Serialization;
using System.Windows;

namespace JalnoFen.Common.Utility
{
    public class FirewallUtil
    {
        public static Firewall ReadFromDisk_Firewall(string XML_FILE_NAME)
        {
            Firewall objFW;

            // When the file is missing, it is created with empty Rules and Settings. The Load
            // below then reads it back, so the defaults go through a full save and load.
            if (!File.Exists(XML_FILE_NAME))
            {
                objFW = new Firewall();
                objFW.Rules = new Rules();
                objFW.Settings = new Settings();
                WriteToXML_Firewall(objFW, XML_FILE_NAME);
            }

            objFW = ObjectXMLSerializerUnEncrypted<Firewall>.Load(XML_FILE_NAME);

            return objFW;
        }

        /// <summary>
        /// The return value carries no status: it is true whenever Save returns.
        /// </summary>
        public static bool WriteToXML_Firewall(Firewall fwObj, string XML_FILE_NAME)
        {
            ObjectXMLSerializerUnEncrypted<Firewall>.Save(fwObj, XML_FILE_NAME);
            return true;
        }

        public static bool CheckFileExistance(string XML_FILE_NAME)
        {
            if (File.Exists(XML_FILE_NAME))
                return true;
            return false;
        }

        public static string FirewallFilePath
        {
            get
            { return CommonUtility.CommonAppDataPath() + "\\" + CommonNames.XML_FILE_NAME_FIREWALL; }
        }

        /// <summary>
        /// A plain static property shared across the process; nothing in this class sets or reads
        /// it.
        /// </summary>
        public static FirewallGeneralEvent GetCurrentGeneralEvent
        {
            get;
            set;
        }

        public static Firewall FirewallConfig
        {
            get
            {
                return ReadFromDisk_Firewall(FirewallFilePath);
            }
        }
    }
}
