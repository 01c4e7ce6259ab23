/*
 * Adds a guest file path and a result dataset name to the shared guest connection settings, stored
 * under GUESTFILE and RESULTDATASET after the base keys. Save passes both to Set without checks.
 * Presence is enforced only when a caller reads RGuestFile or RResultDataset, each of which throws
 * MissingRequiredParameterException naming its key for null, empty or whitespace text.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class GetFileInfoBinder : GosConnectionBinder
    {
        public const string PGuestFile = "GUESTFILE";
        public const string PResultDataset = "RESULTDATASET";

        string _GuestFile;
        string _ResultDataset;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            GuestFile = p.GetString(PGuestFile);
            ResultDataset = p.GetString(PResultDataset);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PGuestFile, GuestFile);
            p.Set(PResultDataset, ResultDataset); 
        }

        /// <summary>
        /// Checked on its own, so a missing dataset name is reported under RESULTDATASET even when
        /// the file path is set.
        /// </summary>
        public string RResultDataset
        {
            get
            {
                if (String.IsNullOrWhiteSpace(this.ResultDataset))
                {
                    throw new MissingRequiredParameterException(PResultDataset);
                }
                return this.ResultDataset;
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

        public string ResultDataset { get { return _ResultDataset; } set { _ResultDataset = value; RaisePropertyChanged("ResultDataset"); } }
    }
}
