/*
 * Takes PowerOffBinder's soft-cycle flag and tools timeout unchanged.
 */
namespace AutoMate.Plugins.VmWare.Binders
{
    public class ResetBinder : PowerOffBinder
    {
    }
}
