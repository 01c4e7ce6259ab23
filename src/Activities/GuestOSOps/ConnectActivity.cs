using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
    /// <summary>
    /// Logs on to a VMware guest OS.
    /// </summary>
    [ActivityMetadata(
        ResourceClass = typeof(R),

        LabelResource = "ActivityLabelGuestOSOpsConnect",
        TitleResource = "ActivityTitleGuestOSOpsConnect",

        CategoryResource = "CategoryConnection",
        KeywordsResource = "KeywordsGuestOSOpsConnect",
        
        CreatesSession = true,
        HelpId = 1006102)]
    [Activity(
        Id = "connect",
        BelongsTo = typeof(AutoMate.Plugins.VmWare.Actions.GuestOSOpsAction), 
        BinderType = typeof(ConnectBinder))]
    public class ConnectActivity : ActivityInfo
    {
        /// <summary>
        /// Builds the step text from the session name alone. The "as" cast gives null for any other
        /// binder type, and the next line then throws.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            ConnectBinder binder = args.Binder as ConnectBinder;
            args.Builder.AppendFormat(R.ActivitySDGuestOSOpsConnect_f, binder.SessionName);
        }
    }
}
