/*
 * Describes the step that powers off a VM. It writes the VmPath first and then adds clauses only
 * for non-default settings: soft power-off, tools timeout, timeout and open-VM timeout. Connection
 * details from VMOpsAction follow, and the session name comes last for session connections.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.VMOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelVMOpsPowerOff),
    TitleResource = nameof(R.ActivityTitleVMOpsPowerOff),
    CategoryResource = nameof(R.CategoryPower),
    KeywordsResource = nameof(R.KeywordsVMOpsPowerOff),
    HelpId = 1006213
  )]
  [Activity(Id = "poweroff_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(PowerOffBinder))]
  // ReSharper disable once UnusedMember.Global
  public class PowerOffActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (PowerOffBinder)args.Binder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsPowerOff_f, binder.VmPath);

      // Appends fixed resource text and passes no format arguments.
      if (binder.SoftPowerCycle)
        sb.AppendFormat(R.ActivitySDSoftPowerOff);
      // Tools timeout is compared against PowerOffBinder.DToolsTimeout, while the two timeouts
      // below use the VmTimeoutBinder defaults.
      if (binder.ToolsTimeout != PowerOffBinder.DToolsTimeout)
        sb.AppendFormat(R.ActivitySDToolsTimeout_f, binder.ToolsTimeout);
      if (binder.Timeout != VmTimeoutBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      // For example, an OpenVMTimeout equal to DOpenVMTimeout adds nothing, and any other value
      // appends the clause with that number.
      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);

      // Uses the VMOpsAction helper rather than the guest one, which matches the action type the
      // attribute ties this activity to.
      VMOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
