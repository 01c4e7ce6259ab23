/*
 * Uses VmTimeoutBinder's VM path and timeout settings unchanged.
 */
namespace AutoMate.Plugins.VmWare.Binders
{
    public class ResumeBinder : VmTimeoutBinder
    {
    }
}
