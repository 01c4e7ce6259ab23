/*
 * Registers the guest-OS operations action with the host and builds the connection summary for its
 * steps. The metadata attributes supply its resources, license requirement and default activity.
 * DeclareExceptions adds the errors its activities can raise, and GetActivityOrder fixes the list
 * of activities. The two AppendConnectionInformation overloads build the same summary, one from a
 * loaded GosConnectionBinder and one directly from stored AmlParam keys. Both append their parts
 * in the same sequence (host type, host name, user, VM path, guest user, flags, then timeouts) and
 * add nothing when the step is bound to a session.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using AutoMate.Plugins.VmWare.Activities.GuestOSOps;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using E = AutoMate.Plugins.VmWare.VmWare.E;
using R = AutoMate.Resources.Plugins.VmWare.R;
#endregion

namespace AutoMate.Plugins.VmWare.Actions
{
    /// <summary>
    /// CopyFileActivity is the default activity even though GetActivityOrder lists connect,
    /// disconnect, login and logout before it.
    /// </summary>
    [ActionMetadata(ResourceClass = typeof(R), 
        HelpId = 1006100, 
        TitleResource = nameof(R.ActionTitleGuestOSOps),
        DescriptionResource = nameof(R.ActionDescriptionGuestOSOps1),
        KeywordsResource = nameof(R.KeywordsGuestOSOps),
        LicenseId = "25AB3397-D41A-4D81-A6A6-3F3116C54C00",
        Category = ActionCategory.Virtual, 
        LicenseNeeded = LicenseType.Pro)]
    [ActionAttribute(Tag = "amvmwareguest",
        DefaultActivity = typeof(CopyFileActivity))]
    public class GuestOSOpsAction : ActionInfo
    {
        public override String CryptPassphrase
        {
            get { return "CRYPT_PASSPHRASE_PLACEHOLDER"; }
        }

        /// <summary>
        /// Keeps the base list and appends this action's exceptions after it; the last two are
        /// ActivityException instances, each pairing an error code from E with its message resource
        /// from R.
        /// </summary>
        public override void DeclareExceptions(IList<AutoMateException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
            exceptions.Add(new SessionInUseException());
            exceptions.Add(new SessionNotFoundException());
            exceptions.Add(new ActivityException(E.VmWareFailed, R.ErrorVmWareFailed));
            exceptions.Add(new ActivityException(E.VixApiNotInstalled, R.ErrorVixApiNotInstalled));
        }

        public static void AppendConnectionInformation(StringBuilder sb, GosConnectionBinder binder)
        {
            // A session-bound step has no host settings of its own, so the caller's text is left
            // as it was.
            if (binder.HostTypeConnection == HostTypeConnection.Session)
                return;
            // Host type and VM path are always written for a host connection; host name, user and
            // guest user are written only when they are not null, empty or whitespace.
            sb.Append(string.Format(R.ActivitySDVmHostType, binder.HostType));
            if (!string.IsNullOrWhiteSpace(binder.Hostname))
            {
                sb.AppendFormat(R.ActivitySDVmHostName, binder.Hostname);
            }
            if (!string.IsNullOrWhiteSpace(binder.Username))
            {
                sb.AppendFormat(R.ActivitySDVmUsername, binder.Username);
            }
            sb.AppendFormat(R.ActivitySDPowerOnVm_f, binder.VmPath);
            if (!string.IsNullOrWhiteSpace(binder.GuestUsername))
            {
                sb.AppendFormat(R.ActivitySDGuestUsername, binder.GuestUsername);
            }
            if (binder.IsConsole)
            {
                sb.Append(R.ActivitySDLoginConsole);
            }
            if (binder.LaunchGui)
            {
                sb.Append(R.ActivitySDLaunchGui);
            }
            // Each timeout is shown only when it differs from its GosConnectionBinder default; for
            // example, a connection timeout left at DConnectionTimeout adds no text.
            if (binder.ConnectionTimeout != GosConnectionBinder.DConnectionTimeout)
            {
                sb.AppendFormat(R.ActivitySDConnectionTimeout, binder.ConnectionTimeout);
            }
            if (binder.LoginTimeout != GosConnectionBinder.DLoginTimeout)
            {
                sb.AppendFormat(R.ActivitySDLoginTimeout_f, binder.LoginTimeout);
            }

            if (binder.PowerOnTimeout != GosConnectionBinder.DPowerOnTimeout)
            {
                sb.AppendFormat(R.ActivitySDPowerOnTimeout_f, binder.PowerOnTimeout);
            }

            if (binder.OpenVMTimeout != GosConnectionBinder.DOpenVMTimeout)
            {
                sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, binder.OpenVMTimeout);
            }
            if (binder.ToolsTimeout != GosConnectionBinder.DToolsTimeout)
            {
                sb.AppendFormat(R.ActivitySDToolsTimeout_f, binder.ToolsTimeout);
            }
        }

        /// <summary>
        /// Builds the same summary from stored keys instead of a binder, using the same resource
        /// strings in the same order.
        /// </summary>
        public static void AppendConnectionInformation(StringBuilder sb, AmlParam p)
        {
            // Without a HOSTTYPE key, VmConnectionBinder.Load also treats the step as
            // session-bound, so nothing is added.
            if (!p.Has("HOSTTYPE"))
                return;
            sb.Append(string.Format(R.ActivitySDVmHostType, p.GetString("HOSTTYPE")));
            if (p.Has("SERVER"))
                sb.AppendFormat(R.ActivitySDVmHostName, p.GetString("SERVER"));
            if (p.Has("USERNAME"))
                sb.AppendFormat(R.ActivitySDVmUsername, p.GetString("USERNAME"));
            sb.AppendFormat(R.ActivitySDPowerOnVm_f, p.GetString("VMPATH"));
            if (p.Has("GUESTUSERNAME"))
                sb.AppendFormat(R.ActivitySDGuestUsername, p.GetString("GUESTUSERNAME"));
            if (p.GetBoolean("CONSOLE"))
                sb.Append(R.ActivitySDLoginConsole);
            if (p.GetBoolean("LAUNCHGUI"))
                sb.Append(R.ActivitySDLaunchGui);
            // A timeout is appended whenever its key exists. VmConnectionBinder.Save and
            // VmTimeoutBinder.Save store the connection and open-VM timeouts only when they differ
            // from the default, so for those keys a present key means a non-default value.
            if (p.Has("CONNECTIONTIMEOUT"))
                sb.AppendFormat(R.ActivitySDConnectionTimeout, p.GetString("CONNECTIONTIMEOUT"));
            if (p.Has("LOGINTIMEOUT"))
                sb.AppendFormat(R.ActivitySDLoginTimeout_f, p.GetString("LOGINTIMEOUT"));
            if (p.Has("POWERONTIMEOUT"))
                sb.AppendFormat(R.ActivitySDPowerOnTimeout_f, p.GetString("POWERONTIMEOUT"));
            if (p.Has("OPENVMTIMEOUT"))
                sb.AppendFormat(R.ActivitySDOpenVMTimeout_f, p.GetString("OPENVMTIMEOUT"));
            if (p.Has("TOOLSTIMEOUT"))
                sb.AppendFormat(R.ActivitySDToolsTimeout_f, p.GetString("TOOLSTIMEOUT"));
        }

        /// <summary>
        /// Builds a new array on each call, so no caller can change the list another caller sees.
        /// </summary>
        protected override Type[] GetActivityOrder()
        {
            return new Type[]
                {
                    typeof (ConnectActivity),
                    typeof (DisconnectActivity),
                    typeof (LogInActivity),
                    typeof (LogOutActivity),
                    typeof (CopyFileActivity),
                    typeof (RenameFileActivity),
                    typeof (DoesFileExistActivity),
                    typeof (GetFileInfoActivity),
                    typeof (CreateTempFileActivity),
                    typeof (DeleteFileActivity),
                    typeof (ListDirActivity),
                    typeof (CreateDirActivity),
                    typeof (DeleteDirActivity),
                    typeof (DoesDirExistActivity),
                    typeof (ListProcsActivity),
                    typeof (KillProcActivity),
                    typeof (RunProgramActivity),
                    typeof(RunScriptActivity),
                    typeof (CaptureScreenActivity),
                    typeof (OpenUrlActivity),
                    typeof (GetGuestVarActivity),
                    typeof (SetGuestVarActivity),
                    typeof (GetEnvVarActivity),
                    typeof (SetEnvVarActivity),
                };
        }
    }
}
