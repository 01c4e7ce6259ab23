/*
 * Handles the result dataset the same way as ListRegisteredBinder but builds on VmTimeoutBinder,
 * so a VM path and timeouts are loaded and saved as well. RResultDataset throws
 * MissingRequiredParameterException naming RESULTDATASET when the dataset name is null, empty or
 * whitespace.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class ListSnapshotsBinder : VmTimeoutBinder
    {
        public const String PResultDataset = "RESULTDATASET";
        public String ResultDataset { get; set; }

        public String RResultDataset
        {
            get
            {
                if (String.IsNullOrWhiteSpace(ResultDataset))
                {
                    throw new MissingRequiredParameterException(PResultDataset);
                }
                return ResultDataset;
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ResultDataset = p.GetString(PResultDataset);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PResultDataset, ResultDataset, false);
        }
    }
}
