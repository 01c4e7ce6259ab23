/*
 * Adds a soft power-cycle flag and a tools timeout to the VM settings from VmTimeoutBinder;
 * ResetBinder reuses both. The tools timeout defaults to VmWare.DefaultLongTimeoutSeconds as text.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class PowerOffBinder : VmTimeoutBinder
    {
        public static readonly String DToolsTimeout = VmWare.DefaultLongTimeoutSeconds.ToString();
        public const String PSoftPowerCycle = "SOFT";
        public const String PToolsTimeout = "TOOLSTIMEOUT";
        private String _ToolsTimeout;
        private Boolean _SoftPowerCycle;

        public String ToolsTimeout
        {
            get { return _ToolsTimeout; }
            set
            {
                _ToolsTimeout = value;
                RaisePropertyChanged(nameof(ToolsTimeout));
            }
        }

        public Boolean SoftPowerCycle
        {
            get { return _SoftPowerCycle; }
            set
            {
                _SoftPowerCycle = value;
                RaisePropertyChanged(nameof(SoftPowerCycle));
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            SoftPowerCycle = p.GetBoolean(PSoftPowerCycle);
            ToolsTimeout = p.GetString(PToolsTimeout, DToolsTimeout);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PSoftPowerCycle, SoftPowerCycle);
            // The flag is written on every save, but a tools timeout equal to DToolsTimeout is
            // left out. The check compares string contents, so "60" and "060" count as different
            // values and "060" would be stored.
            if (ToolsTimeout != DToolsTimeout)
            {
                p.Set(PToolsTimeout, ToolsTimeout);
            }
        }
    }
}
