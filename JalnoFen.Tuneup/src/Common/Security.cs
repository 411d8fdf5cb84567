using System;
using System.Collections.Generic;
using JalnoFen.Tuneup.Models;

namespace JalnoFen.Tuneup.Common
{
    /// <summary>
    /// Reads the antispyware and firewall products registered with Windows Security Center through
    /// WMI: root\SecurityCenter on Windows XP, root\SecurityCenter2 on Vista and later.
    /// </summary>
    public class Security
    {
        /// <summary>
        /// Values of FireWallDetails.FwProtectionType.
        /// </summary>
        public enum FwProtectionTypes
        {
            Disabled = 0,
            Enabled = 1
        }

        /// <summary>
        /// Antispyware products in root\SecurityCenter (the Windows XP namespace, read through
        /// displayName and productUptoDate). Empty where that namespace has no AntiSpywareProduct.
        /// </summary>
        public List<SpyWareDetails> GetAntiSpywareSoftwareInstalled()
        {
            return Utility.QuerySecurityCenter("AntiSpywareProduct", item => new SpyWareDetails
            {
                SpyDisplayName = Convert.ToString(item["displayName"]),
                AvProductUptoDate = Convert.ToBoolean(item["productUptoDate"])
            });
        }

        /// <summary>
        /// Antispyware products in root\SecurityCenter2 (Vista and later), up-to-date state decoded
        /// from productState.
        /// </summary>
        public List<SpyWareDetails> GetSpyWareDetails()
        {
            return Utility.QuerySecurityCenter("AntiSpywareProduct", item => new SpyWareDetails
            {
                SpyDisplayName = Convert.ToString(item["displayName"]),
                AvProductUptoDate = Utility.IsProductUpToDate(Convert.ToUInt32(item["productState"]))
            });
        }

        /// <summary>
        /// Firewall products with their on/off state as a FwProtectionTypes value: the enabled
        /// property on Windows XP, productState on Vista and later.
        /// </summary>
        public List<FireWallDetails> GetInstalledFireWallDetails()
        {
            bool isXP = Utility.GetOSVersion() == "Windows XP";
            return Utility.QuerySecurityCenter("FirewallProduct", item =>
            {
                bool enabled = isXP
                    ? Convert.ToBoolean(item["enabled"])
                    : Utility.IsProductEnabled(Convert.ToUInt32(item["productState"]));
                return new FireWallDetails
                {
                    FwDisplayName = Convert.ToString(item["displayName"]),
                    FwProtectionType = (int)(enabled ? FwProtectionTypes.Enabled : FwProtectionTypes.Disabled)
                };
            });
        }
    }
}
