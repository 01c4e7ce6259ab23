using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Creates a temporary file in the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsCreateTempFile",
        TitleResource = "ActivityTitleGuestOSOpsCreateTempFile",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsCreateTempFile",
        
        HelpId = 1006105)]
    [Activity(
        Id = "create_temp_file",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(CreateTempFileBinder))]
    public class CreateTempFileActivity : ActivityInfo
    {
        /// <summary>
        /// There is no path input; the text names only the variable that receives the result. A
        /// binder of another type casts to null and throws.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            CreateTempFileBinder binder = args.Binder as CreateTempFileBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsCreateTempFile_f, binder.ResultVariable);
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
