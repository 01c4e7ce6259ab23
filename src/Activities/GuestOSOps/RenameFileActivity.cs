using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Renames a file in the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsRenameFile",
        TitleResource = "ActivityTitleGuestOSOpsRenameFile",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsRenameFile",
        
        HelpId = 1006120)]
    [Activity(
        Id = "rename_file",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(RenameFileBinder))]
    public class RenameFileActivity : ActivityInfo
    {
        /// <summary>
        /// Describes the old guest path followed by the new name. The "as" cast gives null for
        /// another binder type, which throws on first use.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            RenameFileBinder binder = args.Binder as RenameFileBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsRenameFile_f, binder.GuestFile, binder.NewName);
            // The timeout is shown only when it differs from the default.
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
