using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Ends a session with a VMware guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsDisconnect",
        TitleResource = "ActivityTitleGuestOSOpsDisconnect",

        CategoryResource = "CategoryConnection",
        KeywordsResource = "KeywordsGuestOSOpsDisconnect",
        
        HelpId = 1006109)]
    [Activity(
        Id = "disconnect",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(DisconnectBinder))]
    public class DisconnectActivity : ActivityInfo
    {
        /// <summary>
        /// The text names only the session being ended. The "as" cast gives null for a binder of
        /// another type, and the next line then throws.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            DisconnectBinder binder = args.Binder as DisconnectBinder;
            args.Builder.AppendFormat(R.ActivitySDGuestOSOpsDisconnect_f, binder.SessionName);
        }
    }
}
