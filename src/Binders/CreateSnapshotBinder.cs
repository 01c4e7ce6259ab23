/*
 * Holds the name, description and include-memory flag for a snapshot, plus the VM and timeout
 * settings from VmTimeoutBinder. Load and Save run the base first and then handle SNAPNAME,
 * SNAPDESC and INCLUDEMEMORY. Every setter raises a change notice for its own property.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class CreateSnapshotBinder : VmTimeoutBinder
    {
        public const String PSnapshotName = "SNAPNAME";
        public const String PSnapshotDescription = "SNAPDESC";
        public const String PIncludeRam = "INCLUDEMEMORY";
        private Boolean _IncludeRam;
        private String _SnapshotDescription;
        private String _SnapshotName;

        public Boolean IncludeRam
        {
            get { return _IncludeRam; }
            set
            {
                _IncludeRam = value;
                RaisePropertyChanged(nameof(IncludeRam));
            }
        }

        public String SnapshotDescription
        {
            get { return _SnapshotDescription; }
            set
            {
                _SnapshotDescription = value;
                RaisePropertyChanged(nameof(SnapshotDescription));
            }
        }

        public String SnapshotName
        {
            get { return _SnapshotName; }
            set
            {
                _SnapshotName = value;
                RaisePropertyChanged(nameof(SnapshotName));
            }
        }

        /// <summary>
        /// Checked form of the name: a name of "   " fails IsNullOrWhiteSpace and throws
        /// MissingRequiredParameterException with key SNAPNAME.
        /// </summary>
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

        /// <summary>
        /// The description is required as well, so an empty description stops the step just as an
        /// empty name does; the include-memory flag has no such check.
        /// </summary>
        public String RSnapshotDescription
        {
            get
            {
                if (String.IsNullOrWhiteSpace(SnapshotDescription))
                {
                    throw new MissingRequiredParameterException(PSnapshotDescription);
                }
                return SnapshotDescription;
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            SnapshotName = p.GetString(PSnapshotName);
            SnapshotDescription = p.GetString(PSnapshotDescription);
            IncludeRam = p.GetBoolean(PIncludeRam);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PSnapshotName, SnapshotName, false);
            p.Set(PSnapshotDescription, SnapshotDescription, false);
            p.Set(PIncludeRam, IncludeRam);
        }
    }
}
