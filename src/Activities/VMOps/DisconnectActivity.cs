/*
 * Describes the disconnect step with a single clause built from the binder's SessionName. No
 * connection details, timeouts or other binder values are written.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.VMOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelVMOpsDisconnect),
    TitleResource = nameof(R.ActivityTitleVMOpsDisconnect),
    CategoryResource = nameof(R.CategoryConnection),
    KeywordsResource = nameof(R.KeywordsVMOpsDisconnect),
    HelpId = 1006206
  )]
  [Activity(Id = "disconnect", BelongsTo = typeof(VMOpsAction), BinderType = typeof(DisconnectBinder))]
  // ReSharper disable once UnusedMember.Global
  public class DisconnectActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (DisconnectBinder)args.Binder;
      // Only SessionName is formatted, so the description does not depend on how the connection
      // was made.
      args.Builder.AppendFormat(R.ActivitySDVMOpsDisconnect_f, binder.SessionName);
    }
  }
}
