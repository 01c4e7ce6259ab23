/*
 * Relies on VmTimeoutBinder's VM path and timeouts, adding nothing.
 */
namespace AutoMate.Plugins.VmWare.Binders
{
    public class SuspendBinder : VmTimeoutBinder
    {
    }
}
