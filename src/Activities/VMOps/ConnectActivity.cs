/*
 * Describes the connect step, which the metadata marks with CreatesSession = true. The description
 * holds only the binder's SessionName, with no host, timeout or VM details.
 */
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Activities.VMOps
{
  [ActivityMetadata(
    ResourceClass = typeof(R),
    LabelResource = nameof(R.ActivityLabelVMOpsConnect),
    TitleResource = nameof(R.ActivityTitleVMOpsConnect),
    CategoryResource = nameof(R.CategoryConnection),
    KeywordsResource = nameof(R.KeywordsVMOpsConnect),
    CreatesSession = true,
    HelpId = 1006202
  )]
  [Activity(Id = "connect", BelongsTo = typeof(VMOpsAction), BinderType = typeof(ConnectBinder))]
  // ReSharper disable once UnusedMember.Global
  public class ConnectActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = (ConnectBinder)args.Binder;
      // The builder is used directly with a single formatted clause, so SessionName is the only
      // value shown.
      args.Builder.AppendFormat(R.ActivitySDVMOpsConnect_f, binder.SessionName);
    }
  }
}
