using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Creates a directory in the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsCreateDir",
        TitleResource = "ActivityTitleGuestOSOpsCreateDir",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsCreateDir",
        
        HelpId = 1006104)]
    [Activity(
        Id = "create_directory",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(CreateDirBinder))]
    public class CreateDirActivity : ActivityInfo
    {
        /// <summary>
        /// Describes the guest directory to create. The "as" cast yields null for another binder
        /// type, which throws on first use.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            CreateDirBinder binder = args.Binder as CreateDirBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsCreateDir_f, binder.GuestDirectory);
            // The timeout appears only when it differs from the default.
            if (binder.Timeout != GosConnectionBinder.DTimeout)
            {
                builder.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
            }
            AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction.AppendConnectionInformation(builder, binder);
            // The session name is appended only for session connections.
            if (binder.HostTypeConnection == HostTypeConnection.Session)
            {
                builder.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
            }
        }
    }
}
