/*
 * Builds the text that describes a guest screen-capture step, for the action and binder types
 * named in the Activity attribute. DescribeStep casts the step's binder to CaptureScreenBinder and
 * writes the image target. It then adds optional clauses in a fixed order: timeout, connection
 * details from GuestOSOpsAction, and lastly the session name.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.GuestOSOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelGuestOSOpsCaptureScreen),
    TitleResource = nameof(R.ActivityTitleGuestOSOpsCaptureScreen),
    CategoryResource = nameof(R.CategoryMisc),
    KeywordsResource = nameof(R.KeywordsGuestOSOpsCaptureScreen),
    HelpId = 1006101
  )]
  [Activity(Id = "capture_screen_image", BelongsTo = typeof(GuestOSOpsAction), BinderType = typeof(CaptureScreenBinder))]
  // ReSharper disable once UnusedMember.Global
  public class CaptureScreenActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      // The cast throws InvalidCastException if the step's binder is not a CaptureScreenBinder,
      // which is the type the attribute declares as BinderType.
      var binder = (CaptureScreenBinder)args.Binder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDGuestOSOpsCaptureScreen_f, binder.Image);
      // Timeout is written only when it differs from GosConnectionBinder.DTimeout, so a step left
      // at the default gets no timeout clause.
      if (binder.Timeout != GosConnectionBinder.DTimeout)
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);

      GuestOSOpsAction.AppendConnectionInformation(sb, binder);
      if (binder.HostTypeConnection == HostTypeConnection.Session)
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
    }
  }
}
