/*
 * Adds a guest process id, kept as text under PROCESSID after the shared guest connection keys. No
 * number parsing happens here. RProcessId only checks that the text is not null, empty or
 * whitespace before returning it, and otherwise throws MissingRequiredParameterException naming
 * the key.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class KillProcBinder : GosConnectionBinder
    {
        public const string PProcessId = "PROCESSID";

        string _ProcessId;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ProcessId = p.GetString(PProcessId);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PProcessId, ProcessId);
        }

        public string RProcessId
        {
            get
            {
                if (String.IsNullOrWhiteSpace(this.ProcessId))
                {
                    throw new MissingRequiredParameterException(PProcessId);
                }
                return this.ProcessId;
            }
        }

        public string ProcessId { get { return _ProcessId; } set { _ProcessId = value; RaisePropertyChanged("ProcessId"); } }
    }
}
