/*
 * Describes the step that reads a guest environment variable. DescribeStep casts the binder to
 * GetEnvVarBinder and writes the variable name and ResultVariable into one formatted clause. No
 * timeout clause is written here, unlike the timed guest activities. Connection details follow,
 * then the session name when the step uses a session.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsGetEnvVar),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsGetEnvVar),
    CategoryResource = nameof(R.CategoryVars),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsGetEnvVar),
    HelpId = 1006111
  )]
  [Activity(Id = "get_environment_variable", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(GetEnvVarBinder))]
  // ReSharper disable once UnusedMember.Global
  public class GetEnvVarActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (GetEnvVarBinder)args.Binder;
      var sb = args.Builder;

      // If the resource format references a placeholder index above 1, AppendFormat throws
      // FormatException, because only two arguments are supplied.
      sb.AppendFormat(R.ActivitySDGuestOSOpsGetEnvVar_f, binder.Name, binder.ResultVariable);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      // The session clause comes after the connection details and is added only for
      // HostTypeConnection.Session.
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
