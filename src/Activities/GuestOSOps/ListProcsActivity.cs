/*
 * Describes the step that lists guest processes. It names the ResultDataset that the step writes
 * to, then adds the optional timeout, the connection details and, for session connections, the
 * session name. These come in the same order as the other timed guest activities.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsListProcs),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsListProcs),
    CategoryResource = nameof(R.CategoryProcesses),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsListProcs),
    HelpId = 1006116
  )]
  [Activity(Id = "list_process", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(ListProcsBinder))]
  // ReSharper disable once UnusedMember.Global
  public class ListProcsActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (ListProcsBinder)args.Binder;
      var sb = args.Builder;

      // ResultDataset is the only value in the main clause, and no process filter is described.
      sb.AppendFormat(R.ActivitySDGuestOSOpsListProcs_f, binder.ResultDataset);
      // Compared against the shared GosConnectionBinder default, so changing DTimeout changes
      // which steps show a timeout.
      if (binder.Timeout != GosConnectionBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
