/*
 * Defines enums in which every member carries an EnumMarkup attribute that points at the R
 * resource class and gives a Parameter string.
 */
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Utilities.UI.Attributes;

namespace AutoMate.Plugins.VmWare
{
    /// <summary>
    /// The Parameter strings here are the same as the member names.
    /// </summary>
    public enum HostType
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "Server")]
        Server,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "Workstation")]
        Workstation,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "VIServer")]
        VIServer,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "Player")]
        Player
    }

    /// <summary>
    /// LabelResource uses nameof, so renaming or removing these R entries stops the build.
    /// </summary>
    public enum CopyFrom
    {
        [EnumMarkup(ResourceClass = typeof(R), LabelResource=nameof(R.EnumLabelHostToGuest), Parameter = "host_to_guest")]
        host_to_guest,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource=nameof(R.EnumLabelGuestToHost), Parameter = "guest_to_host")]
        guest_to_host
    }

    /// <summary>
    /// The Parameter strings here are lowercase, so they differ from the member names.
    /// </summary>
    public enum HostTypeConnection
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "host")]
        Host,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "session")]
        Session
    }
}
