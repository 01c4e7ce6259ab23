/*
 * Describes the step that sets a guest environment variable by formatting the variable name and
 * the new Value. There is no timeout clause. The connection details follow, then the session name
 * when HostTypeConnection is Session.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsSetEnvVar),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsSetEnvVar),
    CategoryResource = nameof(R.CategoryVars),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsSetEnvVar),
    HelpId = 1006123
  )]
  [Activity(Id = "set_environment_variable", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(SetEnvVarBinder))]
  // ReSharper disable once UnusedMember.Global
  public class SetEnvVarActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (SetEnvVarBinder)args.Binder;
      var sb = args.Builder;

      // Name goes in placeholder 0 and Value in placeholder 1. A format that references a higher
      // index makes AppendFormat throw FormatException.
      sb.AppendFormat(R.ActivitySDGuestOSOpsSetEnvVar_f, binder.Name, binder.Value);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
