/*
 * Adds one guest directory path to the shared guest connection settings, loading and saving it
 * after the base binder's keys. RGuestDirectory is the checked accessor: it throws
 * MissingRequiredParameterException naming GUESTDIR when the path is null, empty or whitespace,
 * and otherwise returns it untrimmed.
 */
namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    public class CreateDirBinder : GosConnectionBinder
    {
        public const string PGuestDirectory = "GUESTDIR";

        string _GuestDirectory;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            GuestDirectory = p.GetString(PGuestDirectory);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PGuestDirectory, GuestDirectory);
        }

        public string RGuestDirectory
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.GuestDirectory))
                {
                    throw new MissingRequiredParameterException(PGuestDirectory);
                }
                return this.GuestDirectory;
            }
        }

        public string GuestDirectory { get { return _GuestDirectory; } set { _GuestDirectory = value; RaisePropertyChanged("GuestDirectory"); } }
    }
}
