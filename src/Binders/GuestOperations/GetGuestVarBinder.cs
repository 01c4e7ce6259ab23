/*
 * Reuses GetEnvVarBinder unchanged, storing its name and result variable under the same NAME and
 * RESULTVARIABLE keys.
 */
namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class GetGuestVarBinder : GetEnvVarBinder
    {
    }
}
