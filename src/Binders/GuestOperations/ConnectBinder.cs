/*
 * Moves the settings for opening a connection to a virtual machine between an AmlParam and
 * bindable properties: Load fills every property from stored keys, and Save writes them back. Each
 * setter raises a change notification with its own property name, so values assigned by Load reach
 * anything bound to them. Passwords are decrypted on load and encrypted on save through the
 * IContext. The session name travels through context.Info.Action rather than through a key of this
 * class. Save leaves out host credentials for host types other than VIServer and Server, and
 * leaves out timeouts equal to their defaults.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    /// <summary>
    /// The fields of this class start as null, false or the enum's zero value until Load runs.
    /// </summary>
    public class ConnectBinder : GenericBinder
    {
        /// <summary>
        /// These are the key names used in the AmlParam. GosConnectionBinder declares the same
        /// strings, so both classes read and write the same keys.
        /// </summary>
        public const string PHostType = "HOSTTYPE";
        public const string PHostname = "SERVER";
        public const string PUsername = "USERNAME";
        public const string PPassword = "PASSWORD";
        public const string PVmPath = "VMPATH";
        public const string PGuestUsername = "GUESTUSERNAME";
        public const string PGuestPassword = "GUESTPASSWORD";
        public const string PIsConsole = "CONSOLE";
        public const string PLaunchGui = "LAUNCHGUI";
        public const string POpenVMTimeout = "OPENVMTIMEOUT";
        public const string PPowerOnTimeout = "POWERONTIMEOUT";
        public const string PToolsTimeout = "TOOLSTIMEOUT";
        public const string PLoginTimeout = "LOGINTIMEOUT";
        public const string PConnectionTimeout = "CONNECTIONTIMEOUT";
        public const string PTimeout = "TIMEOUT";

        /// <summary>
        /// Defaults are kept as strings so Save can compare them directly with the bound text.
        /// </summary>
        public static readonly string DTimeout = VmWare.DefaultVeryVeryLongTimeoutSeconds.ToString(); 
        /// <summary>
        /// Passed to GetEnum as the fallback when HOSTTYPE is loaded. Save tests against VIServer
        /// and Server, not against this value.
        /// </summary>
        public static readonly HostType DHostType = HostType.VIServer;
        public static readonly string DOpenVMTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public static readonly string DPowerOnTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public static readonly string DToolsTimeout = VmWare.DefaultLongTimeoutSeconds.ToString();
        public static readonly string DLoginTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public static readonly string DConnectionTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();

        /// <summary>
        /// Timeouts are held as text, so no number parsing happens here, and a non-numeric entry
        /// loads and saves unchanged.
        /// </summary>
        string _Timeout;
        public string Timeout { get { return _Timeout; } set { _Timeout = value; RaisePropertyChanged("Timeout"); } }

        string _ConnectionType;
        public string ConnectionType { get { return _ConnectionType; } set { _ConnectionType = value; RaisePropertyChanged("ConnectionType"); } }

        string _Hostname;
        public string Hostname { get { return _Hostname; } set { _Hostname = value; RaisePropertyChanged("Hostname"); } }

        string _Username;
        public string Username { get { return _Username; } set { _Username = value; RaisePropertyChanged("Username"); } }

        /// <summary>
        /// Holds plain text after Load has decrypted it. Save encrypts it again before writing.
        /// </summary>
        string _Password;
        public string Password { get { return _Password; } set { _Password = value; RaisePropertyChanged("Password"); } }

        string _VmPath;
        public string VmPath { get { return _VmPath; } set { _VmPath = value; RaisePropertyChanged("VmPath"); } }

        string _GuestUsername;
        public string GuestUsername { get { return _GuestUsername; } set { _GuestUsername = value; RaisePropertyChanged("GuestUsername"); } }

        string _GuestPassword;
        public string GuestPassword { get { return _GuestPassword; } set { _GuestPassword = value; RaisePropertyChanged("GuestPassword"); } }

        bool _IsConsole;
        public bool IsConsole { get { return _IsConsole; } set { _IsConsole = value; RaisePropertyChanged("IsConsole"); } }

        bool _LaunchGui;
        public bool LaunchGui { get { return _LaunchGui; } set { _LaunchGui = value; RaisePropertyChanged("LaunchGui"); } }

        string _OpenVMTimeout;
        public string OpenVMTimeout { get { return _OpenVMTimeout; } set { _OpenVMTimeout = value; RaisePropertyChanged("OpenVMTimeout"); } }

        string _PowerOnTimeout;
        public string PowerOnTimeout { get { return _PowerOnTimeout; } set { _PowerOnTimeout = value; RaisePropertyChanged("PowerOnTimeout"); } }

        string _ToolsTimeout;
        public string ToolsTimeout { get { return _ToolsTimeout; } set { _ToolsTimeout = value; RaisePropertyChanged("ToolsTimeout"); } }

        string _LoginTimeout;
        public string LoginTimeout { get { return _LoginTimeout; } set { _LoginTimeout = value; RaisePropertyChanged("LoginTimeout"); } }

        string _ConnectionTimeout;
        public string ConnectionTimeout { get { return _ConnectionTimeout; } set { _ConnectionTimeout = value; RaisePropertyChanged("ConnectionTimeout"); } }

        HostType _HostType;
        public HostType HostType { get { return _HostType; } set { _HostType = value; RaisePropertyChanged("HostType"); } }

        /// <summary>
        /// Returns the decrypted value when the stored text is recognised as encrypted. Plain text
        /// loads as it is, and missing text as an empty string.
        /// </summary>
        string GetEncryptedString(AmlParam p, IContext context, string PName)
        {
            var encrypted = p.GetString(PName);
            return context.IsEncrypted(encrypted) ? context.Decrypt(encrypted) : encrypted ?? string.Empty;
        }

        /// <summary>
        /// Replaces every property value. The timeouts and the host type pass their own defaults to
        /// the reader; the other keys take whatever the reader returns for a missing key.
        /// </summary>
        public override void Load(AmlParam p, IContext context)
        {
            // The base runs first, so the assignments below win over anything it sets on these
            // properties.
            base.Load(p, context);
            this.HostType = p.GetEnum<HostType>(PHostType, DHostType);
            Hostname = p.GetString(PHostname);
            Username = p.GetString(PUsername);
            // Both passwords go through GetEncryptedString, so the properties hold plain text for
            // editing.
            Password = GetEncryptedString(p, context, PPassword);
            VmPath = p.GetString(PVmPath);
            GuestUsername = p.GetString(PGuestUsername);
            GuestPassword = GetEncryptedString(p, context, PGuestPassword);
            IsConsole = p.GetBoolean(PIsConsole);
            LaunchGui = p.GetBoolean(PLaunchGui);
            // Each timeout falls back to its own default. Open VM, power on, login and connection
            // use the short default, tools uses the long one, and Timeout uses the very very long
            // one.
            OpenVMTimeout = p.GetString(POpenVMTimeout, DOpenVMTimeout);
            PowerOnTimeout = p.GetString(PPowerOnTimeout, DPowerOnTimeout);
            ToolsTimeout = p.GetString(PToolsTimeout, DToolsTimeout);
            LoginTimeout = p.GetString(PLoginTimeout, DLoginTimeout);
            ConnectionTimeout = p.GetString(PConnectionTimeout, DConnectionTimeout);
            Timeout = p.GetString(PTimeout, DTimeout);
            // Read through the action's helper, so the key it lives under is whatever
            // GetSessionName uses.
            SessionName = context.Info.Action.GetSessionName(p);
        }

        /// <summary>
        /// Only calls Set. Keys it skips are simply not written by this method.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PHostType, HostType);
            // Host name, user name and password are written only for VIServer and Server. For any
            // other host type, none of the three is written.
            if (HostType == HostType.VIServer || HostType == HostType.Server)
            {
                p.Set(PHostname, Hostname);
                p.Set(PUsername, Username);
                // A blank or whitespace password is never encrypted or written. This includes the
                // empty string Load produces when no password was stored.
                if (!String.IsNullOrWhiteSpace(Password))
                {
                    p.Set(PPassword, context.Encrypt(Password));
                }
            }
            // The VM path, guest user and both flags are written for every host type.
            p.Set(PVmPath, VmPath);
            p.Set(PGuestUsername, GuestUsername);
            if (!String.IsNullOrWhiteSpace(GuestPassword))
            {
                p.Set(PGuestPassword, context.Encrypt(GuestPassword));
            }
            p.Set(PIsConsole, IsConsole);
            p.Set(PLaunchGui, LaunchGui);
            // A timeout whose text equals the default text is left out. The test is ordinal string
            // equality, so a value with a leading zero or space counts as changed and is written
            // even when the number matches the default.
            if (Timeout != DTimeout) { p.Set(PTimeout, Timeout); }
            if (OpenVMTimeout != DOpenVMTimeout) { p.Set(POpenVMTimeout, OpenVMTimeout); }
            if (PowerOnTimeout != DPowerOnTimeout) { p.Set(PPowerOnTimeout, PowerOnTimeout); }
            if (ToolsTimeout != DToolsTimeout) { p.Set(PToolsTimeout, ToolsTimeout); }
            if (LoginTimeout != DLoginTimeout) { p.Set(PLoginTimeout, LoginTimeout); }
            if (ConnectionTimeout != DConnectionTimeout) { p.Set(PConnectionTimeout, ConnectionTimeout); }
            // Written through the same action helper that Load used to read it.
            context.Info.Action.SetSessionName(p, SessionName);
        }
    }
}
