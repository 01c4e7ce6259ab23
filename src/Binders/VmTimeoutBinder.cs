/*
 * Adds the VM path, an operation timeout and an open-VM timeout to the connection settings of
 * VmConnectionBinder. Timeouts are held as strings, and RTimeout and ROpenVMTimeout convert them
 * to integers through GetInt, passing their keys. RVmPath throws MissingRequiredParameterException
 * naming VMPATH when the path is null, empty or whitespace. Load fills missing timeouts with their
 * defaults, and Save omits any timeout equal to its default.
 */
#region

using System;

#endregion

namespace AutoMate.Plugins.VmWare.Binders
{
    public class VmTimeoutBinder : VmConnectionBinder
    {
        /// <summary>
        /// Both defaults are shared constants converted to text, and Save compares against these
        /// exact strings.
        /// </summary>
        public static readonly String DTimeout = VmWare.DefaultLongTimeoutSeconds.ToString();
        public static readonly String DOpenVMTimeout = VmWare.DefaultShortTimeoutSeconds.ToString();
        public const String PTimeout = "TIMEOUT";
        public const String POpenVMTimeout = "OPENVMTIMEOUT";
        public const String PVmPath = "VMPATH";

        private String _OpenVMTimeout;
        private String _Timeout;
        private String _VmPath;

        public String OpenVMTimeout
        {
            get { return _OpenVMTimeout; }
            set
            {
                _OpenVMTimeout = value;
                RaisePropertyChanged(nameof(OpenVMTimeout));
            }
        }

        public String Timeout
        {
            get { return _Timeout; }
            set
            {
                _Timeout = value;
                RaisePropertyChanged(nameof(Timeout));
            }
        }

        public String VmPath
        {
            get { return _VmPath; }
            set
            {
                _VmPath = value;
                RaisePropertyChanged(nameof(VmPath));
            }
        }

        public String RVmPath
        {
            get
            {
                if (String.IsNullOrWhiteSpace(VmPath))
                {
                    throw new MissingRequiredParameterException(PVmPath);
                }
                return VmPath;
            }
        }

        public int RTimeout
        {
            get { return GetInt(PTimeout, Timeout); }
        }

        public int ROpenVMTimeout
        {
            get { return GetInt(POpenVMTimeout, OpenVMTimeout); }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            VmPath = p.GetString(PVmPath);
            Timeout = p.GetString(PTimeout, DTimeout);
            OpenVMTimeout = p.GetString(POpenVMTimeout, DOpenVMTimeout);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // The VM path is written on every save, even when empty; its check happens only when
            // RVmPath is read.
            p.Set(PVmPath, VmPath, false);
            // For example, a Timeout still equal to DTimeout writes no TIMEOUT key, and the next
            // Load gets it back from DTimeout.
            if (!Timeout.Equals(DTimeout))
            {
                p.Set(PTimeout, Timeout, false);
            }
            if (!OpenVMTimeout.Equals(DOpenVMTimeout))
            {
                p.Set(POpenVMTimeout, OpenVMTimeout, false);
            }
        }
    }
}
