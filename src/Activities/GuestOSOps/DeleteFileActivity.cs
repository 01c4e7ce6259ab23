using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Deletes a file from the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsDeleteFile",
        TitleResource = "ActivityTitleGuestOSOpsDeleteFile",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsDeleteFile",
        
        HelpId = 1006107)]
    [Activity(
        Id = "delete_file",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(DeleteFileBinder))]
    public class DeleteFileActivity : ActivityInfo
    {
        /// <summary>
        /// Describes the guest file to delete. The "as" cast yields null for another binder type,
        /// which throws on first use.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            DeleteFileBinder binder = args.Binder as DeleteFileBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsDeleteFile_f, binder.GuestFile);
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
