/*
 * Adds a guest file path and a result variable name to the shared guest connection settings; both
 * are loaded and saved after the base keys. Save passes them to Set even when null or blank.
 * Presence is enforced only when a caller reads RGuestFile or RResultVariable, each of which
 * throws MissingRequiredParameterException naming its key.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class DoesFileExistBinder : GosConnectionBinder
    {
        public const string PGuestFile = "GUESTFILE";
        public const string PResultVariable = "RESULTVARIABLE";

        string _GuestFile;
        string _ResultVariable;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            GuestFile = p.GetString(PGuestFile);
            ResultVariable = p.GetString(PResultVariable); 
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PGuestFile, GuestFile);
            p.Set(PResultVariable, ResultVariable);
        }

        /// <summary>
        /// Checked on its own, so a missing variable name is reported under RESULTVARIABLE even
        /// when the file path is set.
        /// </summary>
        public string RResultVariable
        {
            get
            {
                if (String.IsNullOrWhiteSpace(this.ResultVariable))
                {
                    throw new MissingRequiredParameterException(PResultVariable);
                }
                return this.ResultVariable;
            }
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

        public string ResultVariable { get { return _ResultVariable; } set { _ResultVariable = value; RaisePropertyChanged("ResultVariable"); } }
    }
}
