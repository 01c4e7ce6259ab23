// Stand-in for the host's plug-in interface: the base of every step binder. The host program
// itself is not rebuilt.
using System;
using System.ComponentModel;

namespace AutoMate.Plugins
{
    public class GenericBinder : INotifyPropertyChanged
    {
        private String _SessionName;

        public event PropertyChangedEventHandler PropertyChanged;

        public String SessionName
        {
            get { return _SessionName; }
            set
            {
                _SessionName = value;
                RaisePropertyChanged(nameof(SessionName));
            }
        }

        public virtual void Load(AmlParam p, IContext context)
        {
        }

        public virtual void Save(AmlParam p, IContext context)
        {
        }

        protected void RaisePropertyChanged(String name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Turns a stored value into a number; a blank value or one that is not a whole number
        /// fails with the parameter's key.
        /// </summary>
        protected int GetInt(String key, String text)
        {
            if (String.IsNullOrWhiteSpace(text))
            {
                throw new MissingRequiredParameterException(key);
            }
            int value;
            if (!int.TryParse(text.Trim(), out value))
            {
                throw new FormatException(String.Format("The parameter {0} is not a whole number: {1}", key, text));
            }
            return value;
        }
    }
}
