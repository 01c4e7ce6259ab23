using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Checks whether a directory exists in the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsDoesDirExist",
        TitleResource = "ActivityTitleGuestOSOpsDoesDirExist",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsDoesDirExist",
        
        HelpId = 1006108)]
    [Activity(
        Id = "directory_exists",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(DoesDirExistBinder))]
    public class DoesDirExistActivity : ActivityInfo
    {
        /// <summary>
        /// The text names the guest directory and the variable that receives the result. A binder
        /// of another type casts to null and throws.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            DoesDirExistBinder binder = args.Binder as DoesDirExistBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsDoesDirExist_f, binder.GuestDirectory,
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
