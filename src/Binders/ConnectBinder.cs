/*
 * Carries the settings for opening a VMware host connection under a session name: host type, host
 * name, user, password and connection timeout. Load reads them from the stored AmlParam,
 * decrypting the password if it is encrypted. Save writes them back, encrypting the password and
 * leaving out values the host type doesn't use. Of the properties, only ConnectionType raises a
 * change notice.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class ConnectBinder : GenericBinder
    {
        public static readonly HostType DHostType = HostType.VIServer;
        public static readonly String DConnectionTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public const String PHostType = "HOSTTYPE";
        public const String PHostname = "SERVER";
        public const String PUsername = "USERNAME";
        public const String PPassword = "PASSWORD";
        public const String PConnectionTimeout = "CONNECTIONTIMEOUT";

        private HostType _HostType;
        private String _ConnectionTimeout;
        private String _Password;
        private String _Username;
        private String _Hostname;
        private String _ConnectionType;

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
            SessionName = context.Info.Action.GetSessionName(p);
            // A missing HOSTTYPE key falls back to DHostType, which is VIServer.
            HostType = p.GetEnum(PHostType, DHostType);
            Hostname = p.GetString(PHostname);
            Username = p.GetString(PUsername);
            var secPassword = p.GetString(PPassword);
            // An encrypted stored value is decrypted; a plain-text one loads as it is.
            if (context.IsEncrypted(secPassword)) Password = context.Decrypt(secPassword);
            else Password = secPassword;
            // A missing timeout key loads as DConnectionTimeout, the short default in seconds as
            // text.
            ConnectionTimeout = p.GetString(PConnectionTimeout, DConnectionTimeout);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PHostType, HostType);
            // Host name, user and password are stored only for VIServer and Server; other host
            // types save none of the three.
            if (HostType == HostType.VIServer || HostType == HostType.Server)
            {
                p.Set(PHostname, Hostname);
                p.Set(PUsername, Username);
                // A blank password is not stored; a non-blank one is stored encrypted, and Load
                // recognises it through IsEncrypted.
                if (!String.IsNullOrWhiteSpace(Password))
                {
                    p.Set(PPassword, context.Encrypt(Password));
                }
            }
            // A timeout equal to the default is left out, and Load restores it from
            // DConnectionTimeout, so the default round-trips without a key.
            if (!ConnectionTimeout.Equals(DConnectionTimeout))
            {
                p.Set(PConnectionTimeout, ConnectionTimeout);
            }
            context.Info.Action.SetSessionName(p, SessionName);
        }
    }
}
