using System;
using System.ComponentModel;
using AutoMate.Resources.Plugins.VmWare;
using System.IO;
using Microsoft.Win32;

namespace AutoMate.Plugins.VmWare
{
    /// <summary>
    /// Basic structures for use by the plugin.
    /// </summary>
    public static class VmWare
    {
        // ===== Constants

        public const int DefaultShortTimeoutSeconds = 60;
        public const int DefaultLongTimeoutSeconds = 300;
        public const int DefaultVeryLongTimeoutSeconds = 600;
        /// <summary>
        /// 600 * 2 = 1200 seconds.
        /// </summary>
        public const int DefaultVeryVeryLongTimeoutSeconds = DefaultVeryLongTimeoutSeconds * 2; // 20 minutes.




        /// <summary>
        /// Checks the registry to see if the VMware VIX API is installed in the computer
        /// </summary>
        /// <returns></returns>
        public static bool IsVixInstalled()
        {
            try
            {
                // This key lists installed programs, one subkey per product.
                using (RegistryKey installedProgramsRegKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall"))
                {
                    foreach (string subKeyName in installedProgramsRegKey.GetSubKeyNames())
                    {
                        using (RegistryKey subkey = installedProgramsRegKey.OpenSubKey(subKeyName))
                        {
                            // Get the "DisplayName" value of this specific key inside "Uninstall" to 
                            // see if it is there.

                            string installedProgramName = (string)subkey.GetValue("DisplayName");

                            // The match is exact apart from letter case, so a display name with
                            // extra words or a version suffix does not count here.
                            if (!String.IsNullOrEmpty(installedProgramName) &&
                                installedProgramName.Equals("VMware VIX", StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }

                    // On a 64-bit OS, 32-bit installers write their vendor keys under Wow6432Node,
                    // so the path is chosen by OS bitness rather than process bitness.
                    string pathSuffix = Environment.Is64BitOperatingSystem ?
                        @"SOFTWARE\Wow6432Node\VMware, Inc.\VMware VIX" : // 64-bit version
                        @"SOFTWARE\VMware, Inc.\VMware VIX"; // 32-bit version

                    // OpenSubKey returns null when the key is absent, which the next check
                    // handles.
                    using (RegistryKey vixKey = Registry.LocalMachine.OpenSubKey(pathSuffix))
                    {
                        if (vixKey != null)
                        {
                            // The pattern match skips a missing or non-string InstallPath.
                            if (vixKey.GetValue("InstallPath") is string installPath)
                            {
                                // The file name is appended directly, so the file is only found
                                // when InstallPath ends with a directory separator.
                                string vixComPath = installPath + "VixCOM.dll";

                                // The registry entry alone is not enough; the COM library must
                                // also exist on disk.
                                if (File.Exists(vixComPath)) return true;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Registry key not found.
                // Fall though to return false.
            }
            return false;
        }

        // ===== Enums

        public enum E // Exceptions
        {
            VmWareFailed = 49002,
            VixApiNotInstalled = 49003
        }

        /// <summary>
        /// Parameter keys. Code refers to a parameter through the constant name, while the string
        /// value is the key itself. SoftPowerCycle maps to "SOFT", Hostname to "SERVER" and
        /// IncludeRam to "INCLUDEMEMORY", so a member name does not always match its key.
        /// </summary>
        public static class P // Parameters
        {
            public const string VmPath = "VMPATH";
            public const string DestVmPath = "DESTVMPATH";
            public const string Timeout = "TIMEOUT";
            public const string ToolsTimeout = "TOOLSTIMEOUT";
            public const string OpenVMTimeout = "OPENVMTIMEOUT";
            public const string PowerOnTimeout = "POWERONTIMEOUT";
            public const string ConnectionTimeout = "CONNECTIONTIMEOUT";
            public const string LoginTimeout = "LOGINTIMEOUT";
            public const string SoftPowerCycle = "SOFT";
            public const string ResultDataset = "RESULTDATASET";
            public const string ResultVariable = "RESULTVARIABLE";
            public const string Linked = "LINKED";

            public const string DeleteDiskFiles = "DELETEDISKFILES";

            public const string SnapshotName = "SNAPNAME";
            public const string SnapshotDescription = "SNAPDESC";
            public const string IncludeRam = "INCLUDEMEMORY";

            public const string Hostname = "SERVER";
            public const string HostType = "HOSTTYPE";
            public const string Username = "USERNAME";
            public const string Password = "PASSWORD";

            
            public const string CopyFrom = "COPYFROM";
            public const string GuestFile = "GUESTFILE";
            public const string GuestDirectory = "GUESTDIR";
            public const string HostFile = "HOSTFILE";
            public const string NewName = "NEWNAME";
            public const string IsRecursive = "RECURSIVE";

            public const string ActivateWindow = "ACTIVATEWINDOW";
            public const string ReturnImmediately = "RETURNIMMEDIATELY";


            public const string ProcessId = "PROCESSID";
            public const string ProgramName = "PROGRAMNAME";
            public const string Arguments = "ARGUMENTS";


            public const string Interpreter = "INTERPRETER";
            public const string Script = "SCRIPT";

            public const string Name = "NAME";
            public const string Value = "VALUE";

            public const string LoginUsername = "LOGINUSERNAME";
            public const string LoginPassword = "LOGINPASSWORD";
            public const string LoginConsole = "LOGINCONSOLE";

            public const string Url = "URL";
            public const string Image = "IMAGE";

            public const string GuestUsername = "GUESTUSERNAME";
            public const string GuestPassword = "GUESTPASSWORD";
            public const string IsConsole = "CONSOLE";
            public const string LaunchGui = "LAUNCHGUI";
        }
    }
}
