/*
 * Holds the snapshot name to act on, on top of the VM and timeout settings from VmTimeoutBinder;
 * RevertToSnapshotBinder reuses it unchanged. SNAPNAME is loaded and saved after the base
 * settings. RSnapshotName throws MissingRequiredParameterException naming SNAPNAME when the name
 * is null, empty or whitespace.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class DeleteSnapshotBinder : VmTimeoutBinder
    {
        public const String PSnapshotName = "SNAPNAME";
        private String _SnapshotName;
        public String SnapshotName
        {
            get { return _SnapshotName; }
            set
            {
                _SnapshotName = value;
                RaisePropertyChanged(nameof(SnapshotName));
            }
        }

        public String RSnapshotName
        {
            get
            {
                if (String.IsNullOrWhiteSpace(SnapshotName))
                {
                    throw new MissingRequiredParameterException(PSnapshotName);
                }
                return SnapshotName;
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            SnapshotName = p.GetString(PSnapshotName);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PSnapshotName, SnapshotName, false);
        }
    }
}
