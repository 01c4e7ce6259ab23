/*
 * Stores only the session name: Load reads it through the action's session helper after the base
 * settings, and Save writes it back the same way.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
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
