/*
 * Describes the step that runs a script in the guest. It names only the Interpreter and does not
 * include the script text. It then adds the return-immediately flag and a non-default timeout, the
 * GuestOSOpsAction connection details, and the session name for session connections.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsRunScript),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsRunScript),
    CategoryResource = nameof(R.CategoryExecute),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsRunScript),
    HelpId = 1006122
  )]
  [Activity(Id = "run_script", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(RunScriptBinder))]
  // ReSharper disable once UnusedMember.Global
  public class RunScriptActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (RunScriptBinder)args.Binder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDGuestOSOpsRunScript_f, binder.Interpreter);
      // Fixed text with no placeholders, added only when ReturnImmediately is true.
      if (binder.ReturnImmediately)
        sb.Append(R.ActivitySDReturnImmediately);
      // The timeout check runs after the flag, so the timeout clause follows the
      // return-immediately text.
      if (binder.Timeout != GosConnectionBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
