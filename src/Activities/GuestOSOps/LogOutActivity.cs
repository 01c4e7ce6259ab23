using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Logs the current user out of the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsLogOut",
        TitleResource = "ActivityTitleGuestOSOpsLogOut",

        CategoryResource = "CategoryAuth",
        KeywordsResource = "KeywordsGuestOSOpsLogOut",
        
        HelpId = 1006118)]
    [Activity(
        Id = "logout",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(LogOutBinder))]
    public class LogOutActivity : ActivityInfo
    {
        /// <summary>
        /// Uses the same part order as the other guest steps, with no user or path part. The "as"
        /// cast yields null for another binder type, which throws on first use.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            LogOutBinder binder = args.Binder as LogOutBinder;
            StringBuilder builder = args.Builder;

            // The format string receives no arguments here.
            builder.AppendFormat(R.ActivitySDGuestOSOpsLogOut);
            // The timeout is mentioned only when it differs from the default.
            if (binder.Timeout != GosConnectionBinder.DTimeout)
            {
                builder.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
            }
            AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction.AppendConnectionInformation(builder, binder);
            // The session name appears only for session connections.
            if (binder.HostTypeConnection == HostTypeConnection.Session)
            {
                builder.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
            }
        }
    }
}
