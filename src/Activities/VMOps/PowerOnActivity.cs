/*
 * Describes the step that powers on a VM. It writes the VmPath and adds the timeout and open-VM
 * timeout only when they differ from the VmTimeoutBinder defaults. The VMOpsAction connection
 * details follow, and the session name is added for session-based connections.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.VMOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelVMOpsPowerOn),
    TitleResource = nameof(R.ActivityTitleVMOpsPowerOn),
    CategoryResource = nameof(R.CategoryPower),
    KeywordsResource = nameof(R.KeywordsVMOpsPowerOn),
    HelpId = 1006214
  )]
  [Activity(Id = "poweron_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(PowerOnBinder))]
  // ReSharper disable once UnusedMember.Global
  public class PowerOnActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (PowerOnBinder)args.Binder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsPowerOn_f, binder.VmPath);

      // The two timeouts are checked separately, so either one, both or neither can appear, always
      // in this order.
      if (binder.Timeout != VmTimeoutBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);

      // The connection details come after all timeout clauses.
      VMOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
