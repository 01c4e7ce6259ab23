/*
 * Adds only a result dataset name to the shared guest connection settings, stored under
 * RESULTDATASET after the base keys. RResultDataset returns that name, and throws
 * MissingRequiredParameterException naming the key when it is null, empty or whitespace.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class ListProcsBinder : GosConnectionBinder
    {
        public const string PResultDataset = "RESULTDATASET";

        string _ResultDataset;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ResultDataset = p.GetString(PResultDataset);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PResultDataset, ResultDataset);
        }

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

        public string ResultDataset { get { return _ResultDataset; } set { _ResultDataset = value; RaisePropertyChanged("ResultDataset"); } }
    }
}
