namespace JalnoFen.Tuneup.Common.RegistryCleaner
{
    using System;
    using System.Linq;
    using System.Security;
    using Microsoft.Win32;

    /// <summary>
    /// Deletes and writes registry entries for the registry cleaner's fixes. Each delete reports
    /// whether the entry is gone afterwards; access denied is reported as not gone, so the caller
    /// can take the key over and try again.
    /// </summary>
    public class cLightning
    {
        /// <summary>
        /// The hives, numbered as Windows numbers their HKEY handles. cSecurity.ROOT_KEY has the same
        /// members and numbers.
        /// </summary>
        public enum ROOT_KEY : uint
        {
            HKEY_CLASSES_ROOT = 0x80000000,
            HKEY_CURRENT_USER = 0x80000001,
            HKEY_LOCAL_MACHINE = 0x80000002,
            HKEY_USERS = 0x80000003,
            HKEY_CURRENT_CONFIG = 0x80000005
        }

        /// <summary>
        /// Deletes one value ("" is the key's unnamed value). True when the value, or its whole key,
        /// is not there afterwards.
        /// </summary>
        public bool DeleteValue(ROOT_KEY root, string key, string valueName)
        {
            try
            {
                using (RegistryKey open = Hive(root).OpenSubKey(key, true))
                {
                    if (open == null)
                    {
                        return true;
                    }
                    open.DeleteValue(valueName, false);
                    return !open.GetValueNames().Contains(valueName, StringComparer.OrdinalIgnoreCase);
                }
            }
            catch (SecurityException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes a key with all its subkeys. True when the key is not there afterwards.
        /// </summary>
        public bool DeleteKey(ROOT_KEY root, string key)
        {
            try
            {
                Hive(root).DeleteSubKeyTree(key, false);
                using (RegistryKey open = Hive(root).OpenSubKey(key))
                {
                    return open == null;
                }
            }
            catch (SecurityException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a multi-string value into an existing key: the strings of data separated by '\0',
        /// none when data is empty. True when it was written.
        /// </summary>
        public bool WriteMulti(ROOT_KEY root, string key, string valueName, string data)
        {
            try
            {
                using (RegistryKey open = Hive(root).OpenSubKey(key, true))
                {
                    if (open == null)
                    {
                        return false;
                    }
                    open.SetValue(valueName, string.IsNullOrEmpty(data) ? new string[0] : data.Split('\0'), RegistryValueKind.MultiString);
                    return true;
                }
            }
            catch (SecurityException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// The framework's key for a hive.
        /// </summary>
        internal static RegistryKey Hive(ROOT_KEY root)
        {
            switch (root)
            {
                case ROOT_KEY.HKEY_CLASSES_ROOT:
                    return Registry.ClassesRoot;
                case ROOT_KEY.HKEY_CURRENT_USER:
                    return Registry.CurrentUser;
                case ROOT_KEY.HKEY_LOCAL_MACHINE:
                    return Registry.LocalMachine;
                case ROOT_KEY.HKEY_USERS:
                    return Registry.Users;
                default:
                    return Registry.CurrentConfig;
            }
        }
    }
}
