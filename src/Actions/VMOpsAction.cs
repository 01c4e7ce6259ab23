/*
 * Registers the VM operations action with the host framework through attributes, with
 * PowerOnActivity as its default activity, and declares the exceptions its activities can raise.
 * It also holds the shared helper that each activity's step description calls to append host
 * connection details to a StringBuilder, and it fixes the order in which the action's activities
 * are listed.
 */
using System;
using System.Collections.Generic;
using AutoMate.Plugins.VmWare.Activities.VMOps;
using System.Text;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare.Actions
{
  [ActionMetadata(
      ResourceClass = typeof(R),
      HelpId = 1006200,
      TitleResource = "ActionTitleVMOps",
      DescriptionResource = "ActionDescriptionVMOps1",
      Category = ActionCategory.Vms,
      KeywordsResource = "KeywordsVMOps",
      LicenseId = "A0024ED9-DB56-48BA-997D-3A82740C1A35",
      LicenseNeeded = LicenseType.Team
      )]
  [Action(Tag = "amvmwarevm", DefaultActivity = typeof(PowerOnActivity))]
  public class VMOpsAction : ActionInfo
  {
    /// <summary>
    ///   For subclasses to define which exceptions they can throw
    /// </summary>
    public override void DeclareExceptions(IList<AutoMateException> exceptions)
    {
      // Base declarations are added first, so the list keeps the framework's common exceptions
      // ahead of the ones specific to this action.
      base.DeclareExceptions(exceptions);
      exceptions.Add(new ActionNotSupportedException());
      exceptions.Add(new MissingRequiredParameterException());
      exceptions.Add(new VariableNotFoundException());
      exceptions.Add(new VariableUpdateException());
      exceptions.Add(new SessionInUseException());
      exceptions.Add(new SessionNotFoundException());
      // The two ActivityException entries differ only by error code and message resource: one is a
      // general VMware failure and one is a missing VIX API.
      exceptions.Add(new ActivityException(VmWare.E.VmWareFailed,R.ErrorVmWareFailed));
      exceptions.Add(new ActivityException(VmWare.E.VixApiNotInstalled, R.ErrorVixApiNotInstalled));
    }

    public override string CryptPassphrase
    {
      get { return "CRYPT-PASSPHRASE-PLACEHOLDER"; }
    }

    public static void AppendConnectionInformation(StringBuilder sb, AmlParam p)
    {
      //Do nothing
    }

    public static void AppendConnectionInformation(StringBuilder sb, VmConnectionBinder binder)
    {
      // Session connections return without appending anything, because each activity appends the
      // session name itself after calling this helper.
      if (binder.HostTypeConnection == HostTypeConnection.Session)
      {
        return;
      }

      // For every non-session connection the host type is written, even when the hostname and
      // username are blank.
      sb.Append(string.Format(R.ActivitySDVmHostType, binder.HostType));

      if (!string.IsNullOrWhiteSpace(binder.Hostname))
      {
        sb.Append(string.Format(R.ActivitySDVmHostName, binder.Hostname));
      }
      if (!string.IsNullOrWhiteSpace(binder.Username))
      {
        sb.Append(string.Format(R.ActivitySDVmUsername, binder.Username));
      }

      // The timeout is described only when it differs from the binder default, so an untouched
      // setting adds no text.
      if (!binder.ConnectionTimeout.Equals(VmConnectionBinder.DConnectionTimeout))
      {
        sb.Append(string.Format(R.ActivitySDConnectionTimeout, binder.ConnectionTimeout));
      }
    }

    /// <summary>
    /// Lists all nineteen activity types of the action in a fixed sequence, building a new array on
    /// each call.
    /// </summary>
    protected override Type[] GetActivityOrder()
    {
      return new[]
           {
               typeof(ConnectActivity),
               typeof(DisconnectActivity),
               typeof(PowerOnActivity),
               typeof(PowerOffActivity),
               typeof(ResetActivity),
               typeof(SuspendActivity),
               typeof(PauseActivity),
               typeof(ResumeActivity),
               typeof(ListRunningActivity),
               typeof(ListRegisteredActivity),
               typeof(RegisterActivity),
               typeof(UnregisterActivity),
               typeof(CloneActivity),
               typeof(DeleteActivity),
               typeof(InstallToolsActivity),
               typeof(CreateSnapshotActivity),
               typeof(DeleteSnapshotActivity),
               typeof(RevertToSnapshotActivity),
               typeof(ListSnapshotsActivity)
           };
    }
  }
}
