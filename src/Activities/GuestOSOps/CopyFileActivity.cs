using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Copies a file between the host and the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsCopyFile",
        TitleResource = "ActivityTitleGuestOSOpsCopyFile",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsCopyFile",
        
        HelpId = 1006103)]
    [Activity(
        Id = "copy_file",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(CopyFileBinder))]
    public class CopyFileActivity : ActivityInfo
    {
        /// <summary>
        /// One format string serves both directions; only the argument order changes. A null from
        /// the "as" cast throws on first use.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            CopyFileBinder binder = args.Binder as CopyFileBinder;
            StringBuilder builder = args.Builder;

            // The source always goes into the first slot: the guest file for guest-to-host copies,
            // and the host file for every other CopyFrom value.
            if (binder.CopyFrom == CopyFrom.guest_to_host)
            {
                builder.AppendFormat(R.ActivitySDGuestOSOpsCopyFile_f, binder.GuestFile, binder.HostFile);
            }
            else
            {
                builder.AppendFormat(R.ActivitySDGuestOSOpsCopyFile_f, binder.HostFile, binder.GuestFile);
            }
            // A default timeout is left out of the text.
            if (binder.Timeout != GosConnectionBinder.DTimeout)
            {
                builder.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
            }
            AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction.AppendConnectionInformation(builder, binder);
            // The session name is added only when the connection type is Session.
            if (binder.HostTypeConnection == HostTypeConnection.Session)
            {
                builder.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
            }
        }
    }
}
