/*
 * Describes the step that starts a program in the guest. After the program name come optional
 * clauses, each added only when set: arguments, the return-immediately flag, window activation and
 * a non-default timeout. The connection details and session name come after these, and this order
 * is the order they appear in the description.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsRunProgram),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsRunProgram),
    CategoryResource = nameof(R.CategoryExecute),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsRunProgram),
    HelpId = 1006121
  )]
  [Activity(Id = "run_program", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(RunProgramBinder))]
  // ReSharper disable once UnusedMember.Global
  public class RunProgramActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (RunProgramBinder)args.Binder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDGuestOSOpsRunProgram_f, binder.ProgramName);
      // Null, empty or whitespace-only Arguments, such as "" or "   ", add no clause.
      if (!string.IsNullOrWhiteSpace(binder.Arguments))
        sb.AppendFormat(R.ActivitySDArguments_f, binder.Arguments);
      // Both flags add fixed resource text through Append without formatting, so they carry no
      // values.
      if (binder.ReturnImmediately)
        sb.Append(R.ActivitySDReturnImmediately);
      if (binder.ActivateWindow)
        sb.Append(R.ActivitySDActivateWindow);
      if (binder.Timeout != GosConnectionBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
