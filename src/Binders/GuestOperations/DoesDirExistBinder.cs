/*
 * Adds a guest directory and a result variable name to the shared guest connection settings; both
 * are loaded and saved after the base keys. Save passes them to Set even when null or blank. Only
 * the R accessors enforce presence, each throwing MissingRequiredParameterException with its own
 * key for null, empty or whitespace text.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class DoesDirExistBinder : GosConnectionBinder
    {
        public const string PGuestDirectory = "GUESTDIR";
        public const string PResultVariable = "RESULTVARIABLE";

        string _GuestDirectory;
        string _ResultVariable;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            GuestDirectory = p.GetString(PGuestDirectory);
            ResultVariable = p.GetString(PResultVariable);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PGuestDirectory, GuestDirectory);
            p.Set(PResultVariable, ResultVariable);
        }

        /// <summary>
        /// Checked separately from RGuestDirectory, so each missing setting is reported under its
        /// own key.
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

        public string RGuestDirectory
        {
            get
            {
                if (String.IsNullOrWhiteSpace(this.GuestDirectory))
                {
                    throw new MissingRequiredParameterException(PGuestDirectory);
                }
                return this.GuestDirectory;
            }
        }

        public string GuestDirectory { get { return _GuestDirectory; } set { _GuestDirectory = value; RaisePropertyChanged("GuestDirectory"); } }

        public string ResultVariable { get { return _ResultVariable; } set { _ResultVariable = value; RaisePropertyChanged("ResultVariable"); } }
    }
}
