/*
 * Adds a name and a result variable name to the shared guest connection settings, loaded and saved
 * under NAME and RESULTVARIABLE after the base keys. GetGuestVarBinder inherits this class
 * unchanged, so it stores the same keys. RName and RResultVariable each throw
 * MissingRequiredParameterException with their own key when the text is null, empty or whitespace,
 * and otherwise return it untrimmed.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class GetEnvVarBinder : GosConnectionBinder
    {
        public const string PName = "NAME";
        public const string PResultVariable = "RESULTVARIABLE";

        string _Name;
        string _ResultVariable;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Name = p.GetString(PName); 

            ResultVariable = p.GetString(PResultVariable);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PName, Name);

            p.Set(PResultVariable, ResultVariable); 
        }

        /// <summary>
        /// Reading this before RResultVariable means a missing name is reported first when both are
        /// missing.
        /// </summary>
        public string RName
        {
            get
            {
                if (String.IsNullOrWhiteSpace(this.Name))
                {
                    throw new MissingRequiredParameterException(PName);
                }
                return this.Name;
            }
        }

        public string Name { get { return _Name; } set { _Name = value; RaisePropertyChanged("Name"); } }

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
