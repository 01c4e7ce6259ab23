/*
 * Adds the LAUNCHGUI flag to the VM and timeout settings from VmTimeoutBinder. Load and Save
 * handle it after the base settings, and Save writes it on every call, whether true or false.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class PowerOnBinder : VmTimeoutBinder
    {
        public const String PLaunchGui = "LAUNCHGUI";
        private Boolean _LaunchGui;
        public Boolean LaunchGui
        {
            get { return _LaunchGui; }
            set
            {
                _LaunchGui = value;
                RaisePropertyChanged(nameof(LaunchGui));
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            LaunchGui = p.GetBoolean(PLaunchGui);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PLaunchGui, LaunchGui);
        }
    }
}
