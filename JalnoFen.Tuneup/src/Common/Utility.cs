using System;
using System.Collections.Generic;
using System.Management;
using JalnoFen.Common.Utility;
using JalnoFen.Tuneup.Models;

namespace JalnoFen.Tuneup.Common
{
    /// <summary>
    /// Reads the antivirus product registered with Windows Security Center through WMI:
    /// root\SecurityCenter on Windows XP, root\SecurityCenter2 on Vista and later.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// The OS name used to pick the Security Center namespace ("Windows XP" for major version 5).
        /// </summary>
        public static string GetOSVersion()
        {
            return CommonUtility.GetOSVersion();
        }

        /// <summary>
        /// True when Security Center lists at least one antivirus product.
        /// </summary>
        public static bool GetAntivirusInstalled()
        {
            return GetAntivirusList().Count > 0;
        }

        /// <summary>
        /// The first antivirus product Security Center lists, or null when it lists none.
        /// </summary>
        public static AntiVirusDetails GetAntivirusDetails()
        {
            List<AntiVirusDetails> list = GetAntivirusList();
            return list.Count > 0 ? list[0] : null;
        }

        private static List<AntiVirusDetails> GetAntivirusList()
        {
            bool isXP = GetOSVersion() == "Windows XP";
            return QuerySecurityCenter("AntiVirusProduct", item =>
            {
                bool enabled;
                bool upToDate;
                if (isXP)
                {
                    enabled = Convert.ToBoolean(item["onAccessScanningEnabled"]);
                    upToDate = Convert.ToBoolean(item["productUptoDate"]);
                }
                else
                {
                    uint state = Convert.ToUInt32(item["productState"]);
                    enabled = IsProductEnabled(state);
                    upToDate = IsProductUpToDate(state);
                }
                return new AntiVirusDetails
                {
                    AvDisplayName = Convert.ToString(item["displayName"]),
                    AvProductState = enabled ? "Protection Status: Enable" : "Protection Status: Disable",
                    AvProductUptoDate = upToDate
                };
            });
        }

        /// <summary>
        /// Runs "SELECT * FROM className" in the Security Center namespace for this OS and maps each
        /// instance. A namespace or class this Windows lacks (e.g. no AntiSpywareProduct on XP, no
        /// SecurityCenter2 on Server editions) means no product is registered: the list is empty.
        /// Any other failure (WMI unavailable, access denied) is thrown to the caller.
        /// </summary>
        internal static List<T> QuerySecurityCenter<T>(string className, Func<ManagementBaseObject, T> read)
        {
            string scope = GetOSVersion() == "Windows XP" ? @"root\SecurityCenter" : @"root\SecurityCenter2";
            List<T> result = new List<T>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, "SELECT * FROM " + className))
                using (ManagementObjectCollection products = searcher.Get())
                {
                    foreach (ManagementBaseObject item in products)
                    {
                        using (item)
                        {
                            result.Add(read(item));
                        }
                    }
                }
            }
            catch (ManagementException ex) when (ex.ErrorCode == ManagementStatus.InvalidNamespace
                                                 || ex.ErrorCode == ManagementStatus.InvalidClass)
            {
                result.Clear();
            }
            return result;
        }

        /// <summary>
        /// Second byte of productState (bits 8-15): 0x10 or 0x11 is on, 0x00 or 0x01 is off.
        /// </summary>
        internal static bool IsProductEnabled(uint productState)
        {
            return (((productState >> 8) & 0xFF) & 0x10) != 0;
        }

        /// <summary>
        /// Low byte of productState: 0x00 is up to date, 0x10 is out of date.
        /// </summary>
        internal static bool IsProductUpToDate(uint productState)
        {
            return (productState & 0xFF) == 0x00;
        }
    }
}
