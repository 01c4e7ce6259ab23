using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Logs a user in to the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsLogIn",
        TitleResource = "ActivityTitleGuestOSOpsLogIn",

        CategoryResource = "CategoryAuth",
        KeywordsResource = "KeywordsGuestOSOpsLogIn",
        
        HelpId = 1006117)]
    [Activity(
        Id = "login",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(LoginBinder))]
    public class LogInActivity : ActivityInfo
    {
        /// <summary>
        /// The parts are appended in a fixed order: user, console flag, timeout, connection
        /// details, then the session. The "as" cast gives null for another binder type, which
        /// throws on first use.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            LoginBinder binder = args.Binder as LoginBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsLogIn_f, binder.LoginUsername);
            // The console marker is added only when console login is set.
            if (binder.LoginConsole)
            {
                builder.Append(R.ActivitySDLoginConsole);
            }
            // The timeout is shown only when it differs from the default, to keep the usual text
            // short.
            if (binder.Timeout != GosConnectionBinder.DTimeout)
            {
                builder.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
            }
            AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction.AppendConnectionInformation(builder, binder);
            // The session name is added only for session-based connections.
            if (binder.HostTypeConnection == HostTypeConnection.Session)
            {
                builder.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
            }
        }
    }
}
