/*
 * Adds the name of the dataset that receives the results to the host connection settings of
 * VmConnectionBinder; ListRunningBinder reuses it. RResultDataset throws
 * MissingRequiredParameterException naming RESULTDATASET when that name is null, empty or
 * whitespace. ResultDataset is an auto-property and raises no change notice.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class ListRegisteredBinder : VmConnectionBinder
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
