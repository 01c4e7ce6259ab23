/*
 * Describes the step that stops a guest process, identified by the binder's ProcessId.
 * DescribeStep writes that id first. It appends a timeout clause only for a non-default timeout,
 * then the GuestOSOpsAction connection details, then the session name for session connections.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsKillProc),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsKillProc),
    CategoryResource = nameof(R.CategoryProcesses),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsKillProc),
    HelpId = 1006114
  )]
  [Activity(Id = "kill_process", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(KillProcBinder))]
  // ReSharper disable once UnusedMember.Global
  public class KillProcActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (KillProcBinder)args.Binder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDGuestOSOpsKillProc_f, binder.ProcessId);
      // For example, a Timeout equal to DTimeout adds nothing, while any other value appends the
      // timeout clause showing that value.
      if (binder.Timeout != GosConnectionBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
