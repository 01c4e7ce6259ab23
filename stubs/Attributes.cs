// Stand-in for the host's plug-in interface: the attributes and enums that describe actions,
// activities and enum choices. The host program itself is not rebuilt.
using System;

namespace AutoMate.Utilities.UI.Attributes
{
    /// <summary>
    /// Marks an enum member with the text stored for it and the resource that labels it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumMarkupAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public String Parameter { get; set; }
        public String LabelResource { get; set; }
    }
}

namespace AutoMate.Plugins
{
    public enum ActionCategory
    {
        Virtual,
        Vms
    }

    public enum LicenseType
    {
        Team,
        Pro
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionMetadataAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public int HelpId { get; set; }
        public String TitleResource { get; set; }
        public String DescriptionResource { get; set; }
        public String KeywordsResource { get; set; }
        public String LicenseId { get; set; }
        public ActionCategory Category { get; set; }
        public LicenseType LicenseNeeded { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : Attribute
    {
        public String Tag { get; set; }
        public Type DefaultActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityMetadataAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public String LabelResource { get; set; }
        public String TitleResource { get; set; }
        public String CategoryResource { get; set; }
        public String KeywordsResource { get; set; }
        public bool CreatesSession { get; set; }
        public int HelpId { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public String Id { get; set; }
        public Type BelongsTo { get; set; }
        public Type BinderType { get; set; }
    }
}
