/*
 * Adds a guest directory, a result dataset name and a recursive flag to the shared guest
 * connection settings, handled after the base binder's keys in both Load and Save. The directory
 * and dataset name have checked accessors that throw MissingRequiredParameterException with their
 * own key when null, empty or whitespace. The flag has none, since a bool always holds a value.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class ListDirBinder : GosConnectionBinder
    {
        public const string PGuestDirectory = "GUESTDIR";
        public const string PResultDataset = "RESULTDATASET";
        public const string PIsRecursive = "RECURSIVE";

        bool _IsRecursive;
        string _GuestDirectory;
        string _ResultDataset;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            GuestDirectory = p.GetString(PGuestDirectory);
            ResultDataset = p.GetString(PResultDataset);
            // Read from RECURSIVE. A missing key gives whatever GetBoolean returns for it.
            IsRecursive = p.GetBoolean(PIsRecursive);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PGuestDirectory, GuestDirectory);
            p.Set(PResultDataset, ResultDataset);
            // Written every time, including when false.
            p.Set(PIsRecursive, IsRecursive);
        }
        /// <summary>
        /// Checked on its own, so a missing dataset name is reported under RESULTDATASET even when
        /// the directory is set.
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

        public bool IsRecursive { get { return _IsRecursive; } set { _IsRecursive = value; RaisePropertyChanged("IsRecursive"); } }

        public string GuestDirectory { get { return _GuestDirectory; } set { _GuestDirectory = value; RaisePropertyChanged("GuestDirectory"); } }

        public string ResultDataset { get { return _ResultDataset; } set { _ResultDataset = value; RaisePropertyChanged("ResultDataset"); } }
    }
}
