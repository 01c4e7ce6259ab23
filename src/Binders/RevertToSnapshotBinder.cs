/*
 * Takes DeleteSnapshotBinder's snapshot name and its check unchanged.
 */
namespace AutoMate.Plugins.VmWare.Binders
{
    public class RevertToSnapshotBinder : DeleteSnapshotBinder
    {
    }
}
