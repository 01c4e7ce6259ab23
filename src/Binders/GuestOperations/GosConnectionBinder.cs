/*
 * Holds the connection settings shared by the guest operation binders, which subclass it and call
 * its Load and Save before handling their own keys. Load picks one of two modes: reuse of a named
 * session, or a direct connection described by host type, server, credentials, VM path, guest
 * login and timeouts. Load reads every field in both modes, but Save writes only one group: the
 * host settings in Host mode, or just the session name otherwise. Passwords are decrypted into
 * plain text on load and encrypted on save through the IContext.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class GosConnectionBinder : GenericBinder
    {
        /// <summary>
        /// Same key names as ConnectBinder, so a connect action and a guest operation store their
        /// host settings under the same keys.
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
        /// Save writes Timeout when it differs from "1200", so a changed overall timeout is kept.
        /// </summary>
        public static readonly string DTimeout = VmWare.DefaultVeryVeryLongTimeoutSeconds.ToString();
        /// <summary>
        /// Used only as the Load fallback. Save tests HostType against default(HostType) and
        /// VIServer instead.
        /// </summary>
        public static readonly HostType DHostType = HostType.VIServer;
        public static readonly string DOpenVMTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public static readonly string DPowerOnTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public static readonly string DToolsTimeout = VmWare.DefaultLongTimeoutSeconds.ToString();
        public static readonly string DLoginTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public static readonly string DConnectionTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();

        /// <summary>
        /// Set by Load from the keys present in p, and read by Save to choose which group of
        /// settings to write.
        /// </summary>
        HostTypeConnection _HostTypeConnection;
        public HostTypeConnection HostTypeConnection { get { return _HostTypeConnection; } set { _HostTypeConnection = value; RaisePropertyChanged("HostTypeConnection"); } }

        string _Timeout;
        public string Timeout { get { return _Timeout; } set { _Timeout = value; RaisePropertyChanged("Timeout"); } }

        string _ConnectionType;
        public string ConnectionType { get { return _ConnectionType; } set { _ConnectionType = value; RaisePropertyChanged("ConnectionType"); } }

        string _Hostname;
        public string Hostname { get { return _Hostname; } set { _Hostname = value; RaisePropertyChanged("Hostname"); } }

        string _Username;
        public string Username { get { return _Username; } set { _Username = value; RaisePropertyChanged("Username"); } }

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
        /// Encrypted text is decrypted, plain text loads as it is, and missing text as an empty
        /// string.
        /// </summary>
        string GetEncryptedString(AmlParam p, IContext context, string PName)
        {
            var encrypted = p.GetString(PName);
            return context.IsEncrypted(encrypted) ? context.Decrypt(encrypted) : encrypted ?? string.Empty;
        }

        /// <summary>
        /// Fills every property in both modes, so the host fields keep any stored values if the
        /// mode is switched to Host before Save.
        /// </summary>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // The session name is read even when the mode ends up as Host.
            SessionName = context.Info.Action.GetSessionName(p);

            // Both branches below overwrite this starting value, so the key tests alone decide the
            // mode.
            this.HostTypeConnection = HostTypeConnection.Host;
            // A SESSION key selects Session mode even when HOSTTYPE is also present.
            if (p.Has("SESSION"))
            { 
                this.HostTypeConnection = HostTypeConnection.Session;
            }
            else
            { 
                // Without a SESSION key, a stored HOSTTYPE means Host mode and its absence means
                // Session mode. Save in Host mode always writes HOSTTYPE and Save in Session mode
                // does not, which is how the two modes differ in the saved keys.
                if (p.Has(PHostType))
                {
                    this.HostTypeConnection = HostTypeConnection.Host;
                }
                else { this.HostTypeConnection = HostTypeConnection.Session; }
            }
            // HostType is loaded with DHostType as the fallback, whatever the mode.
            this.HostType = p.GetEnum<HostType>(PHostType, DHostType);
            Hostname = p.GetString(PHostname);
            Username = p.GetString(PUsername);
            // Both passwords pass through GetEncryptedString, so the properties hold plain text.
            Password = GetEncryptedString(p, context, PPassword);
            VmPath = p.GetString(PVmPath);
            GuestUsername = p.GetString(PGuestUsername);
            GuestPassword = GetEncryptedString(p, context, PGuestPassword);
            IsConsole = p.GetBoolean(PIsConsole);
            LaunchGui = p.GetBoolean(PLaunchGui);
            OpenVMTimeout = p.GetString(POpenVMTimeout, DOpenVMTimeout);
            PowerOnTimeout = p.GetString(PPowerOnTimeout, DPowerOnTimeout);
            ToolsTimeout = p.GetString(PToolsTimeout, DToolsTimeout);
            LoginTimeout = p.GetString(PLoginTimeout, DLoginTimeout);
            ConnectionTimeout = p.GetString(PConnectionTimeout, DConnectionTimeout);
            Timeout = p.GetString(PTimeout, DTimeout);
        }

        /// <summary>
        /// Calls the base first, then writes either the host group or the session name, never both.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // Example: after loading a set with HOSTTYPE and no SESSION key, the mode is Host.
            // This branch then writes HOSTTYPE, the VM path, the guest login, both flags and any
            // changed timeouts, but not the session name.
            if (HostTypeConnection == HostTypeConnection.Host)
            {

                p.Set(PHostType, HostType);
                // Server, user and password are written only when HostType is the enum's zero
                // value or VIServer; any other host type skips all three. ConnectBinder tests
                // VIServer and Server at this point instead.
                if(HostType == default(HostType) || HostType == HostType.VIServer)
                {
                    p.Set(PHostname, Hostname);
                    p.Set(PUsername, Username);
                    // A blank or whitespace password is never passed to Encrypt or written.
                    if (!String.IsNullOrWhiteSpace(Password))
                    {
                        p.Set(PPassword, context.Encrypt(Password));
                    }
                }
                p.Set(PVmPath, VmPath);
                p.Set(PGuestUsername, GuestUsername);
                p.Set(PIsConsole, IsConsole);
                p.Set(PLaunchGui, LaunchGui);

                // Like the other timeouts below, a value whose text equals its default text is not
                // written. The comparison is ordinal, so a value with a leading space or zero is
                // written even when the number matches.
                if (Timeout != DTimeout) { p.Set(PTimeout, Timeout); }
                // The guest password is encrypted and written only when it holds non-whitespace
                // text.
                if (!String.IsNullOrWhiteSpace(GuestPassword))
                {
                    p.Set(PGuestPassword, context.Encrypt(GuestPassword));
                }
                if (OpenVMTimeout != DOpenVMTimeout) { p.Set(POpenVMTimeout, OpenVMTimeout); }
                if (PowerOnTimeout != DPowerOnTimeout) { p.Set(PPowerOnTimeout, PowerOnTimeout); }
                if (ToolsTimeout != DToolsTimeout) { p.Set(PToolsTimeout, ToolsTimeout); }
                if (LoginTimeout != DLoginTimeout) { p.Set(PLoginTimeout, LoginTimeout); }
                if (ConnectionTimeout != DConnectionTimeout) { p.Set(PConnectionTimeout, ConnectionTimeout); }
            }
            else 
            {
                // Any mode other than Host is stored back as Session. In this branch only the
                // session name is written, and no host keys.
                this.HostTypeConnection = HostTypeConnection.Session;
                context.Info.Action.SetSessionName(p, SessionName); 
            }
        }
    }
}
