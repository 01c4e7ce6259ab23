/*
 * Adds one guest file path, stored under GUESTFILE after the shared guest connection keys that
 * GosConnectionBinder loads and saves. RGuestFile returns the path when it holds non-whitespace
 * text, and otherwise throws MissingRequiredParameterException naming that key.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class DeleteFileBinder : GosConnectionBinder
    {
        public const string PGuestFile = "GUESTFILE";

        string _GuestFile;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            GuestFile = p.GetString(PGuestFile);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PGuestFile, GuestFile);
        }

        public string RGuestFile
        {
            get
            {
                if (String.IsNullOrWhiteSpace(this.GuestFile))
                {
                    throw new MissingRequiredParameterException(PGuestFile);
                }
                return this.GuestFile;
            }
        }

        public string GuestFile { get { return _GuestFile; } set { _GuestFile = value; RaisePropertyChanged("GuestFile"); } }
    }
}
