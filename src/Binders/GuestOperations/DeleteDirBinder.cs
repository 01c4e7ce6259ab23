/*
 * Reuses CreateDirBinder unchanged, so it stores its guest directory under the same GUESTDIR key.
 */
namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class DeleteDirBinder : CreateDirBinder
    {
    }
}
