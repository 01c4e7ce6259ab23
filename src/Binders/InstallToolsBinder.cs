/*
 * Adds a power-on timeout, kept as text, to the VM and timeout settings from VmTimeoutBinder. Its
 * default is VmWare.DefaultShortTimeoutSeconds converted to a string.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class InstallToolsBinder : VmTimeoutBinder
    {
        public static readonly String DPowerOnTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public const String PPowerOnTimeout = "POWERONTIMEOUT";

        private String _PowerOnTimeout;

        public String PowerOnTimeout
        {
            get { return _PowerOnTimeout; }
            set
            {
                _PowerOnTimeout = value;
                RaisePropertyChanged(nameof(PowerOnTimeout));
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            PowerOnTimeout = p.GetString(PPowerOnTimeout, DPowerOnTimeout);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // A timeout equal to DPowerOnTimeout is not stored; Load then restores it from that
            // default, so it round-trips without a key.
            if (PowerOnTimeout != DPowerOnTimeout)
            {
                p.Set(PPowerOnTimeout, PowerOnTimeout);
            }
        }
    }
}
