using Microsoft.Win32;

namespace JalnoFen.Tests
{
    /// <summary>
    /// Leaves the emulated registry as the tests found it.
    /// </summary>
    internal static class TestRegistry
    {
        /// <summary>
        /// Deletes the key with its subkeys, then each parent that it leaves empty.
        /// </summary>
        public static void Remove(RegistryKey hive, string key)
        {
            hive.DeleteSubKeyTree(key, false);
            for (int cut = key.LastIndexOf('\\'); cut > 0; cut = key.LastIndexOf('\\'))
            {
                key = key.Substring(0, cut);
                using (RegistryKey parent = hive.OpenSubKey(key))
                {
                    if (parent == null || parent.SubKeyCount > 0 || parent.ValueCount > 0)
                        return;
                }
                hive.DeleteSubKey(key, false);
            }
        }
    }
}
