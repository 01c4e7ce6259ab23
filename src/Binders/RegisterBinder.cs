/*
 * Uses VmTimeoutBinder's settings unchanged; UnregisterBinder derives from it.
 */
namespace AutoMate.Plugins.VmWare.Binders
{
    public class RegisterBinder : VmTimeoutBinder
    {
    }
}
