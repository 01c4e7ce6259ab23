/*
 * Shares RegisterBinder's settings, which are VmTimeoutBinder's, unchanged.
 */
namespace AutoMate.Plugins.VmWare.Binders
{
    public class UnregisterBinder : RegisterBinder
    {
    }
}
