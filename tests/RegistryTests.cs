/*
 * Runs the two registry helper APIs against a fresh key under HKEY_CURRENT_USER: RegistryUtility,
 * which returns the found value through a ref argument, and InternetOptimizerFunctions, which uses
 * its own root enum and an out argument. Each test checks the key before any write, then writes a
 * value and checks a matching, a mismatching and a missing value. Dispose removes the key and any
 * parent it leaves empty, so the hive ends as it started.
 */
using System;
using JalnoFen.Parental.Common;
using MaxOptimizerNotification.Common.InternetOptimizer;
using Microsoft.Win32;
using Xunit;
using Functions = MaxOptimizerNotification.Common.InternetOptimizer.InternetOptimizerFunctions;

namespace JalnoFen.Tests
{
    public class RegistryTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, and xUnit builds a new instance for
        /// each test, so the two tests never share values.
        /// </summary>
        private readonly string key = @"Software\JalnoFenTests\" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // Deletes the whole test key tree, then each parent left with no subkeys or values.
            TestRegistry.Remove(Registry.CurrentUser, key);
        }

        [Fact]
        public void RegistryUtilityWritesAndChecksValues()
        {
            // Starts non-empty so the next checks prove the call overwrites it, here with "" while
            // the key is absent.
            string actual = "old";
            Assert.False(RegistryUtility.isRegistryExists(key, RegKeyRoot.CurrentUser));
            Assert.False(RegistryUtility.CheckRegistryKeyExistence(key, "MaxConnections", "10", RegKeyRoot.CurrentUser, ref actual));
            Assert.Equal("", actual);
            // With no key yet, the optimizer check is expected to report true where the plain
            // check reports false.
            Assert.True(RegistryUtility.CheckRegistryKeyExistenceForInternetOptimizer(key, "MaxConnections", "10", RegKeyRoot.CurrentUser, ref actual));

            // The first write creates the key, so isRegistryExists turns true below.
            RegistryUtility.UpdateRegistryKey(key, "MaxConnections", "8", RegKeyRoot.CurrentUser, RegistryValueKind.DWord);

            Assert.True(RegistryUtility.isRegistryExists(key, RegKeyRoot.CurrentUser));
            Assert.False(RegistryUtility.CheckRegistryKeyExistence(key, "MaxConnections", "10", RegKeyRoot.CurrentUser, ref actual));
            // The value is stored as a DWord but comes back as the text "8".
            Assert.Equal("8", actual);
            Assert.False(RegistryUtility.CheckRegistryKeyExistenceForInternetOptimizer(key, "MaxConnections", "10", RegKeyRoot.CurrentUser, ref actual));
            Assert.True(RegistryUtility.CheckRegistryKeyExistence(key, "MaxConnections", "8", RegKeyRoot.CurrentUser, ref actual));
            // A missing value name under an existing key also counts as true for the optimizer
            // check.
            Assert.True(RegistryUtility.CheckRegistryKeyExistenceForInternetOptimizer(key, "Missing", "10", RegKeyRoot.CurrentUser, ref actual));

            RegistryUtility.UpdateRegistryKey(key, "Servers", new[] { "a", "b" }, RegKeyRoot.CurrentUser, RegistryValueKind.MultiString);
            Assert.Equal(new[] { "a", "b" }, (string[])Registry.CurrentUser.OpenSubKey(key).GetValue("Servers"));
            // A write with RegKeyRoot.Root must not land in the CurrentUser key.
            RegistryUtility.UpdateRegistryKey(key, "Ignored", new[] { "a" }, RegKeyRoot.Root, RegistryValueKind.MultiString);
            Assert.Null(Registry.CurrentUser.OpenSubKey(key).GetValue("Ignored"));

            Registry.CurrentUser.CreateSubKey(key + @"\Child");
            // Opened writable because deleting a subkey needs write access to its parent.
            using (RegistryKey parent = Registry.CurrentUser.OpenSubKey(key, true))
                RegistryUtility.DeleteRegistryKey(parent, "Child");
            Assert.Null(Registry.CurrentUser.OpenSubKey(key + @"\Child"));
        }

        [Fact]
        public void InternetOptimizerFunctionsWriteAndCheckValues()
        {
            string actual = "old";
            // The plain check is false here, with nothing yet written.
            Assert.False(Functions.CheckRegistryKeyExistence(key, "DefaultTTL", "64", Functions.RegKeyRoot.CurrentUser, out actual));
            Assert.True(Functions.CheckRegistryKeyExistenceForInternetOptimizer(key, "DefaultTTL", "64", Functions.RegKeyRoot.CurrentUser, out actual));
            Assert.Equal("", actual);

            Functions.UpdateRegistryKey(key, "DefaultTTL", "128", Functions.RegKeyRoot.CurrentUser, RegistryValueKind.String);

            Assert.False(Functions.CheckRegistryKeyExistence(key, "DefaultTTL", "64", Functions.RegKeyRoot.CurrentUser, out actual));
            Assert.Equal("128", actual);
            Assert.False(Functions.CheckRegistryKeyExistenceForInternetOptimizer(key, "DefaultTTL", "64", Functions.RegKeyRoot.CurrentUser, out actual));
            Assert.True(Functions.CheckRegistryKeyExistence(key, "DefaultTTL", "128", Functions.RegKeyRoot.CurrentUser, out actual));
            // The same path under the Users root gives false, so the root argument picks the hive
            // that is read.
            Assert.False(Functions.CheckRegistryKeyExistence(key, "DefaultTTL", "128", Functions.RegKeyRoot.Users, out actual));

            Functions.UpdateRegistryKey(key, "Hosts", new[] { "x" }, Functions.RegKeyRoot.CurrentUser, RegistryValueKind.MultiString);
            Assert.Equal(new[] { "x" }, (string[])Registry.CurrentUser.OpenSubKey(key).GetValue("Hosts"));
        }
    }
}
