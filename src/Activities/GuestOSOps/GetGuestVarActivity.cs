/*
 * Describes the step that reads a guest variable by formatting its Name and ResultVariable, then
 * appending connection details and, for session connections, the session name. No timeout clause
 * is written, matching the environment-variable activities.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsGetGuestVar),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsGetGuestVar),
    CategoryResource = nameof(R.CategoryVars),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsGetGuestVar),
    HelpId = 1006113
  )]
  [Activity(Id = "get_variable", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(GetGuestVarBinder))]
  // ReSharper disable once UnusedMember.Global
  public class GetGuestVarActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (GetGuestVarBinder)args.Binder;
      var sb = args.Builder;

      // Name fills placeholder 0 and ResultVariable fills placeholder 1, so the resource string's
      // placeholder order decides their order in the text.
      sb.AppendFormat(R.ActivitySDGuestOSOpsGetGuestVar_f, binder.Name, binder.ResultVariable);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      // For any host type other than Session, the description ends with the connection details.
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
