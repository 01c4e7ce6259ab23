using AutoMate.Resources.Plugins.VmWare;

namespace AutoMate.Plugins.VmWare
{
    /// <summary>
    /// VMware
    /// </summary>
    public class VmWarePlugin : PluginInfo
    {
        /// <summary>
        /// The group the plugin is listed under comes from the resource class, so it follows the
        /// resource text.
        /// </summary>
        public override string Group
        {
            get
            {
                return R.PluginGroup;
            }
        }
    }
}
