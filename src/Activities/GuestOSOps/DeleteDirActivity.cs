using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Deletes a directory from the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsDeleteDir",
        TitleResource = "ActivityTitleGuestOSOpsDeleteDir",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsDeleteDir",
        
        HelpId = 1006106)]
    [Activity(
        Id = "delete_directory",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(DeleteDirBinder))]
    public class DeleteDirActivity : ActivityInfo
    {
        /// <summary>
        /// Describes the guest directory to remove. The "as" cast yields null for another binder
        /// type, which throws on first use.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            DeleteDirBinder binder = args.Binder as DeleteDirBinder;
            StringBuilder builder = args.Builder;
            builder.AppendFormat(R.ActivitySDGuestOSOpsDeleteDir_f, binder.GuestDirectory);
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
