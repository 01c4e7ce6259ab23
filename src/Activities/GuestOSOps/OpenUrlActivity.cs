/*
 * Describes the step that opens a URL in the guest. It formats the binder's Url, then adds a
 * timeout clause if the timeout is not the default. GuestOSOpsAction connection details follow,
 * and the session name comes last for session-based connections.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsOpenUrl),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsOpenUrl),
    CategoryResource = nameof(R.CategoryMisc),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsOpenUrl),
    HelpId = 1006119
  )]
  [Activity(Id = "openurl", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(OpenUrlBinder))]
  // ReSharper disable once UnusedMember.Global
  public class OpenUrlActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (OpenUrlBinder)args.Binder;
      var sb = args.Builder;

      // The Url is passed to the format unchanged, with no validation or trimming in this method.
      sb.AppendFormat(R.ActivitySDGuestOSOpsOpenUrl_f, binder.Url);
      if (binder.Timeout != GosConnectionBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
