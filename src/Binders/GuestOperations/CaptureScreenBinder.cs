/*
 * Adds the IMAGE setting to the guest connection settings from GosConnectionBinder and loads and
 * saves it after the base values. RImage is the checked accessor and throws
 * MissingRequiredParameterException naming IMAGE when the value is null, empty or whitespace.
 * Unlike most binders here, Save calls Set with only a key and a value.
 */
#region

using System;
using AutoMate.Plugins.VmWare.Activities.GuestOSOps;

#endregion

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class CaptureScreenBinder : GosConnectionBinder
    {
        public const String PImage = "IMAGE";
        private String _Image;
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Image = p.GetString(PImage);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PImage, Image);
        }

        public String RImage
        {
            get {
                if (String.IsNullOrWhiteSpace(Image))
                    throw new MissingRequiredParameterException(PImage);
                return Image;
            }
        }

        public String Image
        {
            get { return _Image; }
            set
            {
                _Image = value;
                RaisePropertyChanged(nameof(Image));
            }
        }
    }
}
