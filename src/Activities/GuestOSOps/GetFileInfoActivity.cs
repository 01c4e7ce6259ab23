using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Gets information about a file in the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsGetFileInfo",
        TitleResource = "ActivityTitleGuestOSOpsGetFileInfo",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsGetFileInfo",
        
        HelpId = 1006112)]
    [Activity(
        Id = "get_file_information",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(GetFileInfoBinder))]
    public class GetFileInfoActivity : ActivityInfo
    {
        /// <summary>
        /// The text names the guest file and the dataset that receives its information. A binder of
        /// another type casts to null and throws.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            GetFileInfoBinder binder = args.Binder as GetFileInfoBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsGetFileInfo_f, binder.GuestFile,
                binder.ResultDataset);
            // A default timeout is omitted from the description.
            if (binder.Timeout != GosConnectionBinder.DTimeout)
            {
                builder.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
            }
            AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction.AppendConnectionInformation(builder, binder);
            // The session name is appended only when connecting through a session.
            if (binder.HostTypeConnection == HostTypeConnection.Session)
            {
                builder.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
            }
        }
    }
}
