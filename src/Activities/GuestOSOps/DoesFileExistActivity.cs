using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Checks whether a file exists in the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsDoesFileExist",
        TitleResource = "ActivityTitleGuestOSOpsDoesFileExist",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsDoesFileExist",
        
        HelpId = 1006110)]
    [Activity(
        Id = "file_exists",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(DoesFileExistBinder))]
    public class DoesFileExistActivity : ActivityInfo
    {
        /// <summary>
        /// The text names the guest file and the variable that receives the result. A binder of
        /// another type casts to null and throws.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            DoesFileExistBinder binder = args.Binder as DoesFileExistBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsDoesFileExist_f, binder.GuestFile,
                binder.ResultVariable);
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
