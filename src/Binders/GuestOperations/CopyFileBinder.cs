/*
 * Adds a copy direction, one host path and one guest path to the shared guest connection settings
 * of GosConnectionBinder. Its Load and Save run the base first, then handle these three keys.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    /// <summary>
    /// Holds the settings for copying one file between host and guest. CopyFrom chooses the
    /// direction and defaults to host_to_guest when the key is absent.
    /// </summary>
    public class CopyFileBinder : GosConnectionBinder
    {
        public const string PCopyFrom = "COPYFROM";
        public const string PGuestFile = "GUESTFILE";
        public const string PHostFile = "HOSTFILE";

        public static readonly CopyFrom DCopyFrom = CopyFrom.host_to_guest;

        string _HostFile;
        string _GuestFile;
        CopyFrom _CopyFrom;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            this.CopyFrom = p.GetEnum<CopyFrom>(PCopyFrom, DCopyFrom);
            GuestFile = p.GetString(PGuestFile);
            HostFile = p.GetString(PHostFile);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // Both paths are written whichever direction is chosen, so changing CopyFrom alone
            // still saves both paths.
            p.Set(PCopyFrom, CopyFrom);
            p.Set(PGuestFile, GuestFile);
            p.Set(PHostFile, HostFile);
        }

        /// <summary>
        /// Rejects null, empty and whitespace-only text with MissingRequiredParameterException
        /// naming GUESTFILE. Any other text, including surrounding spaces, is returned as it is.
        /// </summary>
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

        /// <summary>
        /// Checked on its own, so a missing host path is reported under HOSTFILE even when the
        /// guest path is set.
        /// </summary>
        public string RHostFile
        {
            get
            {
                if (String.IsNullOrWhiteSpace(this.HostFile))
                {
                    throw new MissingRequiredParameterException(PHostFile);
                }
                return this.HostFile;
            }
        }

        public string HostFile { get { return _HostFile; } set { _HostFile = value; RaisePropertyChanged("HostFile"); } }

        public string GuestFile { get { return _GuestFile; } set { _GuestFile = value; RaisePropertyChanged("GuestFile"); } }

        public CopyFrom CopyFrom { get { return _CopyFrom; } set { _CopyFrom = value; RaisePropertyChanged("CopyFrom"); } }
    }
}
