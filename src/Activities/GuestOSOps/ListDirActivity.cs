using System.Text;
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Creates a list of the names of files and folders inside a target folder in the guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),
        
        LabelResource = "ActivityLabelGuestOSOpsListDir",
        TitleResource = "ActivityTitleGuestOSOpsListDir",

        CategoryResource = "CategoryFiles",
        KeywordsResource = "KeywordsGuestOSOpsListDir",
        
        HelpId = 1006115)]
    [Activity(
        Id = "list_directory",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(ListDirBinder))]
    public class ListDirActivity : ActivityInfo
    {
        /// <summary>
        /// The text names the directory and the result dataset, and the recursion marker follows
        /// right after them, ahead of the timeout and connection details. A binder of another type
        /// casts to null and throws.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            ListDirBinder binder = args.Binder as ListDirBinder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.ActivitySDGuestOSOpsListDir_f, binder.GuestDirectory,
                binder.ResultDataset);
            // The marker appears only for recursive listings.
            if (binder.IsRecursive)
            {
                builder.Append(R.ActivitySDRecurse);
            }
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
