/*
 * Reuses ListRegisteredBinder's connection and result-dataset settings, adding nothing.
 */
namespace AutoMate.Plugins.VmWare.Binders
{
    public class ListRunningBinder : ListRegisteredBinder
    {
    }
}
