/*
 * Each class pairs a VM operation activity id with its binder type through attributes, and
 * implements DescribeStep to turn the binder's values into a readable step summary in
 * args.Builder. Every DescribeStep follows the same sequence. First comes a main format string
 * with the VM path, snapshot name or result dataset. Next come optional clauses, added only when a
 * flag is set or a timeout differs from its binder default. Then
 * VMOpsAction.AppendConnectionInformation adds the connection details. Last, the session name is
 * added when the binder uses a session connection, which is the case where the VmConnectionBinder
 * overload of that helper writes nothing.
 */
using AutoMate.Resources.Plugins.VmWare;
using System;
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders;

namespace AutoMate.Plugins.VmWare.Activities.VMOps
{
  /// <summary>
  /// The Activity attribute ties the id pause_vm to VMOpsAction and to PauseBinder. DescribeStep
  /// casts to that binder type, so changing BinderType means changing the cast as well.
  /// </summary>
  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsPause",
          TitleResource = "ActivityTitleVMOpsPause",
          CategoryResource = "CategoryVms",
          HelpId = 1006212,
          KeywordsResource = "KeywordsVMOpsPause")]
  [Activity(Id = "pause_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(PauseBinder))]
  public class PauseActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      // The as cast needs args.Binder to be the PauseBinder named as BinderType. Any other type
      // gives null, and the first property read then throws NullReferenceException.
      var binder = args.Binder as PauseBinder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsPause_f, binder.VmPath);


      // A timeout clause appears only when its value differs from the VmTimeoutBinder default. For
      // example, if Timeout is left at DTimeout and OpenVMTimeout at DOpenVMTimeout, the summary
      // holds just the VM path and the connection or session text.
      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      // OpenVMTimeout is checked separately against its own default, so either timeout can be
      // shown without the other.
      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
      {
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
      }


      // Called after the optional clauses, so the connection details follow the operation's own
      // settings in the summary.
      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  /// <summary>
  /// The id unpause_vm pairs with ResumeBinder, and the cast in DescribeStep below must name the
  /// same type.
  /// </summary>
  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsResume",
          TitleResource = "ActivityTitleVMOpsResume",
          CategoryResource = "CategoryVms",
          HelpId = 1006219,
          KeywordsResource = "KeywordsVMOpsResume")]
  [Activity(Id = "unpause_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(ResumeBinder))]
  public class ResumeActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      // The layout is the same as the pause summary, using the resume format string and the
      // ResumeBinder values.
      var binder = args.Binder as ResumeBinder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsResume_f, binder.VmPath);


      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
      {
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
      }

      VMOpsAction.AppendConnectionInformation(sb, binder);

      // The session name is appended only in the session case, which is exactly when the
      // connection helper returned early without writing.
      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsListRunning",
          TitleResource = "ActivityTitleVMOpsListRunning",
          CategoryResource = "CategoryVms",
          HelpId = 1006210,
          KeywordsResource = "KeywordsVMOpsListRunning")]
  [Activity(Id = "list_runningvms", BelongsTo = typeof(VMOpsAction), BinderType = typeof(ListRunningBinder))]
  public class ListRunningActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as ListRunningBinder;
      var sb = args.Builder;

      // Only the result dataset is described here, and this summary has no timeout clauses at all,
      // unlike the activities that work on a VM path.
      sb.AppendFormat(R.ActivitySDVMOpsListRunning_f, binder.ResultDataset);

      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsListRegistered",
          TitleResource = "ActivityTitleVMOpsListRegistered",
          CategoryResource = "CategoryReg",
          HelpId = 1006208,
          KeywordsResource = "KeywordsVMOpsListRegistered")]
  [Activity(Id = "list_registeredvms", BelongsTo = typeof(VMOpsAction), BinderType = typeof(ListRegisteredBinder))]
  public class ListRegisteredActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as ListRegisteredBinder;
      var sb = args.Builder;

      // As with the running-VM listing, only the dataset and the connection are described, with no
      // timeout clauses.
      sb.AppendFormat(R.ActivitySDVMOpsListRegistered_f, binder.ResultDataset);

      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsRegister",
          TitleResource = "ActivityTitleVMOpsRegister",
          CategoryResource = "CategoryReg",
          HelpId = 1006215,
          KeywordsResource = "KeywordsVMOpsRegister")]
  [Activity(Id = "register_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(RegisterBinder))]
  public class RegisterActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as RegisterBinder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsRegister_f, binder.VmPath);

      // Register and unregister show only the operation timeout; OpenVMTimeout is not part of
      // their summaries.
      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsUnregister",
          TitleResource = "ActivityTitleVMOpsUnregister",
          CategoryResource = "CategoryReg",
          HelpId = 1006220,
          KeywordsResource = "KeywordsVMOpsUnregister")]
  [Activity(Id = "unregister_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(UnregisterBinder))]
  public class UnregisterActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as UnregisterBinder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsUnregister_f, binder.VmPath);

      // Same rule as register: only Timeout is compared against its default, and no OpenVMTimeout
      // clause is written.
      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  /// <summary>
  /// CloneBinder supplies the destination path and the Linked flag, which no other summary here
  /// reads.
  /// </summary>
  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsClone",
          TitleResource = "ActivityTitleVMOpsClone",
          CategoryResource = "CategoryVms",
          HelpId = 1006201,
          KeywordsResource = "KeywordsVMOpsCloneVm")]
  [Activity(Id = "clone_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(CloneBinder))]
  public class CloneActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as CloneBinder;

      // The source path is argument {0} and the destination {1}, so the resource placeholders must
      // follow that order.
      args.Builder.AppendFormat(R.ActivitySDVMOpsClone_f, binder.VmPath, binder.DestVmPath);


      if (binder.Linked)
      {
        // AppendFormat gets no arguments here, yet the resource text is still parsed as a format
        // string. It must hold no unescaped braces, because a placeholder such as {0} would throw
        // FormatException.
        args.Builder.AppendFormat(R.ActivitySDCloneLinked);
      }

      if (!binder.Timeout.Equals(VmTimeoutBinder.DTimeout))
      {
        args.Builder.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      if (!binder.OpenVMTimeout.Equals(VmTimeoutBinder.DOpenVMTimeout))
      {
        args.Builder.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
      }

      VMOpsAction.AppendConnectionInformation(args.Builder, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        args.Builder.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsDelete",
          TitleResource = "ActivityTitleVMOpsDelete",
          CategoryResource = "CategoryVms",
          HelpId = 1006204,
          KeywordsResource = "KeywordsVMOpsDeleteVm")]
  [Activity(Id = "delete_vm", BelongsTo = typeof(VMOpsAction), BinderType = typeof(DeleteBinder))]
  public class DeleteActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as DeleteBinder;

      args.Builder.AppendFormat(R.ActivitySDVMOpsDelete_f, binder.VmPath);

      // The disk-file clause is added only when DeleteDiskFiles is true. Like the clone's linked
      // clause, it is fixed text passed to AppendFormat with no arguments, so the same brace rule
      // applies.
      if (binder.DeleteDiskFiles)
      {
        args.Builder.AppendFormat(R.ActivitySDDeleteDiskFiles);
      }

      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        args.Builder.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
      {
        args.Builder.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
      }

      VMOpsAction.AppendConnectionInformation(args.Builder, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        args.Builder.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsInstallTools",
          TitleResource = "ActivityTitleVMOpsInstallTools",
          CategoryResource = "CategoryVms",
          HelpId = 1006207,
          KeywordsResource = "KeywordsVMOpsInstallTools")]
  [Activity(Id = "installtools", BelongsTo = typeof(VMOpsAction), BinderType = typeof(InstallToolsBinder))]
  public class InstallToolsActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as InstallToolsBinder;
      var sb = args.Builder;

      sb.AppendFormat(R.ActivitySDVMOpsInstallTools_f, binder.VmPath);


      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
      {
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
      }

      // PowerOnTimeout has its own default on InstallToolsBinder rather than on VmTimeoutBinder.
      // It is shown only when changed, after the two common timeouts.
      if (binder.PowerOnTimeout != InstallToolsBinder.DPowerOnTimeout)
      {
        sb.AppendFormat(R.ActivitySDPowerOnTimeout_f, binder.PowerOnTimeout);
      }

      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  /// <summary>
  /// CreateSnapshotBinder also carries the optional description and the RAM flag read below.
  /// </summary>
  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsCreateSnapshot",
          TitleResource = "ActivityTitleVMOpsCreateSnapshot",
          CategoryResource = "CategorySnaps",
          HelpId = 1006203,
          KeywordsResource = "KeywordsVMOpsCreateSnap")]
  [Activity(Id = "create_snapshot", BelongsTo = typeof(VMOpsAction), BinderType = typeof(CreateSnapshotBinder))]
  public class CreateSnapshotActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as CreateSnapshotBinder;

      // The snapshot name is {0} and the VM path {1}, while revert passes them the other way
      // round. Each resource string's placeholders must match its own call.
      args.Builder.AppendFormat(R.ActivitySDVMOpsCreateSnapshot_f, binder.SnapshotName, binder.VmPath);

      // Null, empty or whitespace-only descriptions are skipped, so a blank field adds no clause.
      if (!string.IsNullOrWhiteSpace(binder.SnapshotDescription))
      {
        args.Builder.AppendFormat(R.ActivitySDSnapshotDescription_f, binder.SnapshotDescription);
      }

      // IncludeRam is passed as an argument even though it is always true inside this branch, so
      // this clause reads the same every time it appears.
      if (binder.IncludeRam)
      {
        args.Builder.AppendFormat(R.ActivitySDIncludeRam, binder.IncludeRam);
      }

      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        args.Builder.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
      {
        args.Builder.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
      }

      VMOpsAction.AppendConnectionInformation(args.Builder, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        args.Builder.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsDeleteSnapshot",
          TitleResource = "ActivityTitleVMOpsDeleteSnapshot",
          CategoryResource = "CategorySnaps",
          HelpId = 1006205,
          KeywordsResource = "KeywordsVMOpsDeleteSnap")]
  [Activity(Id = "delete_snapshot", BelongsTo = typeof(VMOpsAction), BinderType = typeof(DeleteSnapshotBinder))]
  public class DeleteSnapshotActivity :  ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as DeleteSnapshotBinder;
      var sb = args.Builder;

      // The arguments are the snapshot name, then the VM path, the same order as snapshot
      // creation.
      sb.AppendFormat(R.ActivitySDVMOpsDeleteSnapshot_f, binder.SnapshotName, binder.VmPath);



      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
      {
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
      }

      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }

  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsRevertToSnapshot",
          TitleResource = "ActivityTitleVMOpsRevertToSnapshot",
          CategoryResource = "CategorySnaps",
          HelpId = 1006217,
          KeywordsResource = "KeywordsVMOpsRevertToSnapshot")]
  [Activity(Id = "revert_to_snapshot", BelongsTo = typeof(VMOpsAction), BinderType = typeof(RevertToSnapshotBinder))]
  public class RevertToSnapshotActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as RevertToSnapshotBinder;
      var sb = args.Builder;

      // Here the VM path is {0} and the snapshot name {1}, the reverse of the create and delete
      // snapshot summaries.
      sb.AppendFormat(R.ActivitySDVMOpsRevertToSnapshot_f, binder.VmPath, binder.SnapshotName);

      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      if (binder.OpenVMTimeout != VmTimeoutBinder.DOpenVMTimeout)
      {
        sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
      }

      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }


  [ActivityMetadata(
          ResourceClass = typeof(R),
          LabelResource = "ActivityLabelVMOpsListSnapshots",
          TitleResource = "ActivityTitleVMOpsListSnapshots",
          CategoryResource = "CategorySnaps",
          HelpId = 1006211,
          KeywordsResource = "KeywordsVMOpsListSnaps")]
  [Activity(Id = "list_snapshots", BelongsTo = typeof(VMOpsAction), BinderType = typeof(ListSnapshotsBinder))]
  public class ListSnapshotsActivity : ActivityInfo
  {
    public override void DescribeStep(DescribeStepArgs args)
    {
      var binder = args.Binder as ListSnapshotsBinder;
      var sb = args.Builder;

      // The result dataset is {0} and the VM path {1}. Only the operation timeout can follow, with
      // no OpenVMTimeout clause.
      sb.AppendFormat(R.ActivitySDVMOpsListSnapshots_f,  binder.ResultDataset, binder.VmPath);

      if (binder.Timeout != VmTimeoutBinder.DTimeout)
      {
        sb.AppendFormat(R.ActivitySDTimeout_f, binder.Timeout);
      }

      VMOpsAction.AppendConnectionInformation(sb, binder);

      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        sb.AppendFormat(R.ActivitySDUseVmSession, binder.SessionName);
      }
    }
  }
}
