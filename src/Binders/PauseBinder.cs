/*
 * Uses VmTimeoutBinder's VM path and timeout settings, adding nothing.
 */
namespace AutoMate.Plugins.VmWare.Binders
{
    public class PauseBinder : VmTimeoutBinder
    {
    }
}
