/*
 * Adds the DELETEDISKFILES flag to the VM and timeout settings from VmTimeoutBinder, reading it in
 * Load and writing it in Save after the base settings. The flag is written on every save, true or
 * false, unlike the base timeouts, which are skipped at their defaults.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class DeleteBinder : VmTimeoutBinder
    {
        public const String PDeleteDiskFiles = "DELETEDISKFILES";
        private Boolean _DeleteDiskFiles;
        public Boolean DeleteDiskFiles
        {
            get { return _DeleteDiskFiles; }
            set
            {
                _DeleteDiskFiles = value;
                RaisePropertyChanged(nameof(DeleteDiskFiles));
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            DeleteDiskFiles = p.GetBoolean(PDeleteDiskFiles);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PDeleteDiskFiles, DeleteDiskFiles);
        }
    }
}
