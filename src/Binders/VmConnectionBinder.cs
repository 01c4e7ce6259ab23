/*
 * Base for the VM binders; VmTimeoutBinder and ListRegisteredBinder derive from it. It decides
 * whether a step reaches VMware through a named session or through its own host settings, then
 * loads or saves the matching values. Load reads every value but sets HostTypeConnection from
 * which keys are stored. Save writes the host keys in Host mode and the session name otherwise.
 * The password is decrypted on Load when it is encrypted and encrypted on Save, and defaults for
 * host type and connection timeout fill in missing keys.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class VmConnectionBinder : GenericBinder
    {
        public static readonly HostType DHostType = HostType.VIServer;
        public static readonly String DConnectionTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public const String PHostType = "HOSTTYPE";
        public const String PHostname = "SERVER";
        public const String PUsername = "USERNAME";
        public const String PPassword = "PASSWORD";
        public const String PConnectionTimeout = "CONNECTIONTIMEOUT";

        /// <summary>
        /// Session or Host; chosen in Load from the stored keys and read by Save to decide which
        /// keys to write.
        /// </summary>
        private HostTypeConnection _HostTypeConnection;
        private HostType _HostType;
        private String _ConnectionTimeout;
        private String _Password;
        private String _Username;
        private String _Hostname;
        private String _ConnectionType;

        public HostTypeConnection HostTypeConnection
        {
            get { return _HostTypeConnection; }
            set
            {
                _HostTypeConnection = value;
                RaisePropertyChanged(nameof(HostTypeConnection));
            }
        }

        /// <summary>
        /// Unlike HostTypeConnection and ConnectionType, this property and the plain ones below
        /// raise no change notice.
        /// </summary>
        public HostType HostType
        {
            get { return _HostType; }
            set
            {
                _HostType = value;
            }
        }
        public String ConnectionTimeout
        {
            get { return _ConnectionTimeout; }
            set { _ConnectionTimeout = value; }
        }
        public String Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        public String Username
        {
            get { return _Username; }
            set { _Username = value; }
        }
        public String Hostname
        {
            get { return _Hostname; }
            set { _Hostname = value; }
        }
        public String ConnectionType
        {
            get { return _ConnectionType; }
            set { _ConnectionType = value;
                RaisePropertyChanged(nameof(ConnectionType));
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // The session name is read whatever the mode, so it is kept in memory even for a host
            // connection.
            SessionName = context.Info.Action.GetSessionName(p);
            Hostname = p.GetString(PHostname);
            HostTypeConnection = HostTypeConnection.Host;
            // A stored SESSION key takes precedence. Without it, a HOSTTYPE key means Host and no
            // HOSTTYPE key means Session. For example, SESSION and HOSTTYPE together give Session,
            // HOSTTYPE alone gives Host, and neither gives Session.
            if (p.Has("SESSION"))
            {
                HostTypeConnection = HostTypeConnection.Session;
            }
            else
            {
                if (p.Has(PHostType))
                {
                    HostTypeConnection = HostTypeConnection.Host;
                }
                else
                {
                    HostTypeConnection = HostTypeConnection.Session;
                }
            }
            // The host type is loaded even in Session mode and falls back to DHostType (VIServer)
            // when the key is missing.
            HostType = p.GetEnum(PHostType, DHostType);
            Username = p.GetString(PUsername);
            var secPassword = p.GetString(PPassword);
            // An encrypted stored value is decrypted; a plain-text one loads as it is.
            if (context.IsEncrypted(secPassword)) Password = context.Decrypt(secPassword);
            else Password = secPassword;
            ConnectionTimeout = p.GetString(PConnectionTimeout, DConnectionTimeout);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // Only Host mode writes HOSTTYPE. Because Load reads a missing HOSTTYPE as Session,
            // leaving it out here makes a reload come back as Session.
            if (HostTypeConnection == HostTypeConnection.Host)
            {
                p.Set(PHostType, HostType);
                // Host name, user and password apply only to Server and VIServer; other host types
                // save none of the three.
                if (HostType == HostType.Server || HostType == HostType.VIServer)
                {
                    p.Set(PHostname, Hostname, false);
                    p.Set(PUsername, Username, false);
                    // A blank password is not stored; a non-blank one is stored encrypted, and
                    // Load detects that through IsEncrypted.
                    if (!String.IsNullOrWhiteSpace(Password))
                    {
                        p.Set(PPassword, context.Encrypt(Password), false);
                    }
                }
                // The timeout is stored only when it differs from DConnectionTimeout. Load
                // supplies the default when the key is missing, so the value round-trips either
                // way.
                if (!ConnectionTimeout.Equals(DConnectionTimeout))
                {
                    p.Set(PConnectionTimeout, ConnectionTimeout, false);
                }
            }
            else
            {
                HostTypeConnection = HostTypeConnection.Session;
                context.Info.Action.SetSessionName(p, SessionName);
            }
        }
    }
}
