/*
 * Describes the step that sets a guest variable by formatting its Name and Value. It then appends
 * the GuestOSOpsAction connection details and, only for session connections, the session name.
 * Like the other set and get variable activities, it writes no timeout clause.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsSetGuestVar),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsSetGuestVar),
    CategoryResource = nameof(R.CategoryVars),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsSetGuestVar),
    HelpId = 1006124
  )]
  [Activity(Id = "set_variable", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(SetGuestVarBinder))]
  // ReSharper disable once UnusedMember.Global
  public class SetGuestVarActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (SetGuestVarBinder)args.Binder;
      var sb = args.Builder;

      // Value is written as given, with no quoting or escaping in this method.
      sb.AppendFormat(R.ActivitySDGuestOSOpsSetGuestVar_f, binder.Name, binder.Value);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
