/*
 * Plants an uninstall entry and the VIX key under LocalMachine, points InstallPath at a fresh temp
 * folder, and checks VmWare.IsVixInstalled in three states. Create records the topmost missing
 * part of each path before making it, and Dispose deletes those trees in reverse order and then
 * the folder. Keys that already existed are left in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace AutoMate.Plugins.VmWare.Tests
{
    /// <summary>
    /// Seeds Mono's registry with the keys that IsVixInstalled reads, and removes them afterwards.
    /// </summary>
    public class VixCheckTests : IDisposable
    {
        private const string Entry = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\AutoMateVmWareTests";
        /// <summary>
        /// On a 64-bit system the key sits under Wow6432Node.
        /// </summary>
        private static readonly string VixKey = Environment.Is64BitOperatingSystem ?
            @"SOFTWARE\Wow6432Node\VMware, Inc.\VMware VIX" : @"SOFTWARE\VMware, Inc.\VMware VIX";

        /// <summary>
        /// Ends in a separator, so appending "VixCOM.dll" names a file inside the folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        private readonly List<string> _created = new List<string>();

        private RegistryKey Create(string path)
        {
            string[] parts = path.Split('\\');
            // Walking the prefixes "Software", "Software\Microsoft" and so on, the loop records
            // the first missing one and stops, since everything below it is new too.
            for (int i = 1; i <= parts.Length; i++)
            {
                string ancestor = string.Join("\\", parts, 0, i);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ancestor))
                {
                    if (key == null)
                    {
                        _created.Add(ancestor);
                        break;
                    }
                }
            }
            return Registry.LocalMachine.CreateSubKey(path);
        }

        public void Dispose()
        {
            _created.Reverse();
            foreach (string path in _created)
            {
                Registry.LocalMachine.DeleteSubKeyTree(path, false);
            }
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void VixIsFoundThroughTheUninstallListOrItsInstallPath()
        {
            Directory.CreateDirectory(_folder);
            using (RegistryKey entry = Create(Entry))
            using (RegistryKey vix = Create(VixKey))
            {
                entry.SetValue("DisplayName", "Other program");
                vix.SetValue("InstallPath", _folder);
                // There is neither a "VMware VIX" entry nor a VixCOM.dll, so VIX is not found.
                Assert.False(VmWare.IsVixInstalled());

                File.WriteAllText(_folder + "VixCOM.dll", "");
                Assert.True(VmWare.IsVixInstalled());

                File.Delete(_folder + "VixCOM.dll");
                // With the file gone, the entry's DisplayName alone is enough.
                entry.SetValue("DisplayName", "VMware VIX");
                Assert.True(VmWare.IsVixInstalled());
            }
        }
    }
}
