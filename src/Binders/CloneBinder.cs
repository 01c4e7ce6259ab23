/*
 * Holds the clone destination and linked-clone flag on top of the VM and timeout settings from
 * VmTimeoutBinder. Load and Save call the base first, then read or write DESTVMPATH and LINKED.
 * RDestVmPath is the checked accessor: it throws MissingRequiredParameterException naming
 * DESTVMPATH when the path is null, empty or whitespace, and otherwise returns it.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class CloneBinder : VmTimeoutBinder
    {
        public const String PDestVmPath = "DESTVMPATH";
        public const String PLinked = "LINKED";
        private String _DestVmPath;
        private Boolean _Linked;

        public String DestVmPath
        {
            get { return _DestVmPath; }
            set
            {
                _DestVmPath = value;
                RaisePropertyChanged(nameof(DestVmPath));
            }
        }

        public Boolean Linked
        {
            get { return _Linked; }
            set
            {
                _Linked = value;
                RaisePropertyChanged(nameof(Linked));
            }
        }

        public String RDestVmPath
        {
            get
            {
                if (String.IsNullOrWhiteSpace(DestVmPath))
                {
                    throw new MissingRequiredParameterException(PDestVmPath);
                }
                return DestVmPath;
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            DestVmPath = p.GetString(PDestVmPath);
            Linked = p.GetBoolean(PLinked);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PDestVmPath, DestVmPath, false);
            p.Set(PLinked, Linked);
        }
    }
}
