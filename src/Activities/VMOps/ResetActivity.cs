/*
 * Describes the step that resets a VM. It uses the same clause sequence as power-off: VmPath, the
 * soft-cycle flag, a non-default tools timeout, timeout and open-VM timeout. It then adds the
 * VMOpsAction connection details and, for session connections, the session name.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.VMOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelVMOpsReset),
    TitleResource = nameof(R.ActivityTitleVMOpsReset),
    CategoryResource = nameof(R.CategoryPower),
    KeywordsResource = nameof(R.KeywordsVMOpsReset),
    HelpId = 1006216)]
  [Activity(Id = "reset_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(ResetBinder))]
  // ReSharper disable once UnusedMember.Global
  public class ResetActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (ResetBinder)args.Binder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsReset_f, binder.VmPath);

      // The soft-cycle flag reuses the ActivitySDSoftPowerOff text.
      if (binder.SoftPowerCycle)
        sb.AppendFormat(R.ActivitySDSoftPowerOff);
      // ResetBinder's ToolsTimeout is compared against PowerOffBinder.DToolsTimeout, so the
      // tools-timeout clause shows only when it differs from that constant.
      if (binder.ToolsTimeout != PowerOffBinder.DToolsTimeout)
        sb.AppendFormat(R.ActivitySDToolsTimeout_f, binder.ToolsTimeout);
      // The remaining timeouts are compared against the VmTimeoutBinder defaults, as in the other
      // VM power activities.
      if (binder.Timeout != VmTimeoutBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);

      VMOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
