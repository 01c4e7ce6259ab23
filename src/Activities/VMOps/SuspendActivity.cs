/*
 * Describes the step that suspends a VM. It formats the VmPath and adds the timeout and open-VM
 * timeout only when they are not the VmTimeoutBinder defaults. The VMOpsAction connection details
 * follow, then the session name for session connections. There are no soft-cycle or tools-timeout
 * clauses.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.VMOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelVMOpsSuspend),
    TitleResource = nameof(R.ActivityTitleVMOpsSuspend),
    CategoryResource = nameof(R.CategoryPower),
    KeywordsResource = nameof(R.KeywordsVMOpsSuspend),
    HelpId = 1006218
  )]
  [Activity(Id = "suspend_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(SuspendBinder))]
  // ReSharper disable once UnusedMember.Global
  public class SuspendActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (SuspendBinder)args.Binder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsSuspend_f, binder.VmPath);

      // Timeout equal to VmTimeoutBinder.DTimeout is left out of the text.
      if (binder.Timeout != VmTimeoutBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);

      VMOpsAction.AppendConnectionInformation(sb, binder);
      // The session name is appended only when HostTypeConnection is Session.
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
