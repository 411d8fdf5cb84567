/*
 * Wraps Windows registry access: deleting a subkey, writing string or multi-string values, and
 * testing whether a key exists or whether a value matches an expected string. Each method picks a
 * hive from a RegKeyRoot value with a switch. A hive the switch does not list is silently ignored:
 * writes do nothing, and checks act as if the key were absent. Keys opened here are closed or
 * disposed before returning.
 */
using System;
using Microsoft.Win32;
using JalnoFen.Common.ViewModels;

namespace JalnoFen.Parental.Common
{
    public class RegistryUtility
    {
        /// <summary>
        /// The subkey is opened only to test that it exists. DeleteSubKey does not remove a tree,
        /// so a subkey that has child keys makes it throw InvalidOperationException.
        /// </summary>
        public static void DeleteRegistryKey(RegistryKey key, String KeyName)
        {
            // KeyName is opened under key, and then deleted from key. Passing false means no
            // exception is thrown when it is absent.
            using (RegistryKey regKey = key.OpenSubKey(KeyName, true))
            {
                if (regKey != null)
                {
                    key.DeleteSubKey(KeyName, false);
                }
            }
        }

        /// <summary>
        /// Writes one value, named by SubKey, under the key path RegKey, and CreateSubKey creates
        /// that path if it is missing. For example, RegKey "Software\\A", SubKey "Mode" and
        /// RegValue "1" with RegistryValueKind.String store Mode = "1". Five hives are handled
        /// here.
        /// </summary>
        public static void UpdateRegistryKey(String RegKey, String SubKey, String RegValue, RegKeyRoot regkeyroot, RegistryValueKind regValKind)
        {
            RegistryKey TestKey;
            switch (regkeyroot)
            {
                case RegKeyRoot.Root:
                    using (TestKey = Registry.ClassesRoot.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
                case RegKeyRoot.CurrentUser:
                    using (TestKey = Registry.CurrentUser.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
                case RegKeyRoot.CurrentConfig:
                    using (TestKey = Registry.CurrentConfig.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
                case RegKeyRoot.LocalMachine:
                    using (TestKey = Registry.LocalMachine.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
                case RegKeyRoot.Users:
                    using (TestKey = Registry.Users.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
            }
        }


        // This method is used for Multistring Registry fields
        public static void UpdateRegistryKey(String RegKey, String SubKey, string[] RegValue, RegKeyRoot regkeyroot, RegistryValueKind regValKind)
        {
            RegistryKey TestKey;
            switch (regkeyroot)
            {
                case RegKeyRoot.CurrentUser:
                    using (TestKey = Registry.CurrentUser.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
                case RegKeyRoot.CurrentConfig:
                    using (TestKey = Registry.CurrentConfig.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
                case RegKeyRoot.LocalMachine:
                    using (TestKey = Registry.LocalMachine.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
                case RegKeyRoot.Users:
                    using (TestKey = Registry.Users.CreateSubKey(RegKey))
                        TestKey.SetValue(SubKey, RegValue, regValKind);
                    break;
            }
        }

        /// <summary>
        /// Returns true only when the key opens, the value exists and its text form equals
        /// SubKeyValue exactly (case-sensitive). actualVal receives the value that was read, or an
        /// empty string when the key or value is missing, so callers can see what was found on a
        /// mismatch. Only CurrentUser and LocalMachine are looked up; any other hive returns false.
        /// </summary>
        public static Boolean CheckRegistryKeyExistence(String Key, String SubKeyName, String SubKeyValue, RegKeyRoot regkeyroot, ref string actualVal)
        {
            actualVal = string.Empty;
            RegistryKey TestKey = null;
            switch (regkeyroot)
            {
                case RegKeyRoot.CurrentUser:
                    TestKey = Registry.CurrentUser.OpenSubKey(Key);
                    break;
                case RegKeyRoot.LocalMachine:
                    TestKey = Registry.LocalMachine.OpenSubKey(Key);
                    break;
            }
            if (TestKey != null )
            {
                var value = TestKey.GetValue(SubKeyName);
                // The key is closed as soon as the value has been read, so the handle is released
                // whether or not the comparison succeeds.
                TestKey.Close();
                if (value != null)
                {
                    actualVal = value.ToString();
                    // A DWORD value's ToString gives decimal text, so a stored 1 matches a
                    // SubKeyValue of "1".
                    if (value.ToString() == SubKeyValue)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Inverts the default of CheckRegistryKeyExistence: it returns false only when the value
        /// exists and differs from SubKeyValue. For example, with "0" expected, a stored "1" gives
        /// false. An absent key, an absent value or an unlisted hive gives true.
        /// </summary>
        public static Boolean CheckRegistryKeyExistenceForInternetOptimizer(String Key, String SubKeyName, String SubKeyValue, RegKeyRoot regkeyroot, ref string actualVal)
        {
            actualVal = string.Empty;
            RegistryKey TestKey = null;
            switch (regkeyroot)
            {
                case RegKeyRoot.CurrentUser:
                    TestKey = Registry.CurrentUser.OpenSubKey(Key);
                    break;
                case RegKeyRoot.LocalMachine:
                    TestKey = Registry.LocalMachine.OpenSubKey(Key);
                    break;
            }
            if (TestKey != null)
            {
                var value = TestKey.GetValue(SubKeyName);
                TestKey.Close();
                if (value != null)
                {
                    actualVal = value.ToString();
                    if (value.ToString() != SubKeyValue)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks only whether the key opens for reading; its values are not examined. It supports
        /// CurrentUser, LocalMachine and ClassesRoot, and any other hive returns false.
        /// </summary>
        public static Boolean isRegistryExists(String Key, RegKeyRoot regkeyroot)
        {
            RegistryKey TestKey = null;
            switch (regkeyroot)
            {
                case RegKeyRoot.CurrentUser:
                    TestKey = Registry.CurrentUser.OpenSubKey(Key);
                    break;
                case RegKeyRoot.LocalMachine:
                    TestKey = Registry.LocalMachine.OpenSubKey(Key);
                    break;
                case RegKeyRoot.Root:
                    TestKey = Registry.ClassesRoot.OpenSubKey(Key);
                    break;

            }
            if (TestKey != null)
            {
                TestKey.Close();
                return true;
            }
            return false;
        }
    }
}
