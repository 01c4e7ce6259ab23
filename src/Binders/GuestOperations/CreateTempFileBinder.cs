/*
 * Adds the name of a result variable to the shared guest connection settings, stored under
 * RESULTVARIABLE after the base keys. RResultVariable returns that name, and throws
 * MissingRequiredParameterException when it is null, empty or whitespace.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class CreateTempFileBinder : GosConnectionBinder
    {
        public const string PResultVariable = "RESULTVARIABLE";

        string _ResultVariable;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ResultVariable = p.GetString(PResultVariable); 
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PResultVariable, ResultVariable);
        }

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

        public string ResultVariable { get { return _ResultVariable; } set { _ResultVariable = value; RaisePropertyChanged("ResultVariable"); } }

    }
}
