/*
 * Stores only the session name beyond what GenericBinder keeps, reading and writing it through
 * context.Info.Action after the base binder's own Load and Save.
 */
using System;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class DisconnectBinder : GenericBinder
    {
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            SessionName = context.Info.Action.GetSessionName(p);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            context.Info.Action.SetSessionName(p, SessionName);
        }
    }
}
