/*
 * Holds the parameters of guest operations on a virtual machine and moves them in and out of an
 * AmlParam. Every overridden Load first calls base.Load and then reads this class's own keys, and
 * every overridden Save first calls base.Save and then writes them, so inherited keys are handled
 * before the subclass's. Property setters raise a change notification with the property's name.
 * Getters whose names start with R return the plain value but throw
 * MissingRequiredParameterException, naming the key, when that value is null, empty or whitespace.
 */
using AutoMate.Resources.Plugins.VmWare;
using AutoMate.Utilities.UI.Attributes;
using System.Text;
using R = AutoMate.Resources.Plugins.VmWare.R;
using AutoMate.Plugins.VmWare.Binders;

namespace AutoMate.Plugins.VmWare.Binders.GuestOperations
{
    /// <summary>
    /// Adds a user name, a password and a console flag to the connection parameters that
    /// GosConnectionBinder already handles.
    /// </summary>
    public class LoginBinder : GosConnectionBinder
    {
        /// <summary>
        /// These strings are the keys in the AmlParam, so changing one makes Load miss values
        /// stored under the old key.
        /// </summary>
        public const string PLoginUsername = "LOGINUSERNAME";
        public const string PLoginPassword = "LOGINPASSWORD";
        public const string PLoginConsole = "LOGINCONSOLE";

        /// <summary>
        /// Base parameters are read first, then the user name, the password and the console flag.
        /// </summary>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            LoginUsername = p.GetString(PLoginUsername);
            // The stored password is decrypted when the context recognises it as encrypted, and
            // kept as it is otherwise.
            string enc = p.GetString(PLoginPassword);
            if (context.IsEncrypted(enc))
            {
                LoginPassword = context.Decrypt(enc);
            }
            else
            {
                LoginPassword = enc;
            }
            // The console flag is read with GetBoolean because Save stores it as a bool.
            LoginConsole = p.GetBoolean(PLoginConsole);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PLoginUsername, LoginUsername);
            // A null, empty or whitespace password is not written at all, so Save never encrypts
            // an empty value and leaves the PLoginPassword entry in p as it already was.
            if (!string.IsNullOrWhiteSpace(LoginPassword)) p.Set(PLoginPassword, context.Encrypt(LoginPassword));
            p.Set(PLoginConsole, LoginConsole);
        }

        /// <summary>
        /// The string passed to RaisePropertyChanged is a literal, so renaming a property also
        /// means changing that string for listeners that match by name.
        /// </summary>
        public bool LoginConsole
        {
            get { return _LoginConsole; }
            set { _LoginConsole = value; RaisePropertyChanged("LoginConsole"); }
        }
        private bool _LoginConsole;

        public string LoginPassword
        {
            get { return _LoginPassword; }
            set { _LoginPassword = value; RaisePropertyChanged("LoginPassword"); }
        }
        private string _LoginPassword;

        public string LoginUsername
        {
            get { return _LoginUsername; }
            set { _LoginUsername = value; RaisePropertyChanged("LoginUsername"); }
        }
        private string _LoginUsername;

        /// <summary>
        /// Unlike LoginUsername, this getter rejects a missing name; for example "  " throws with
        /// PLoginUsername as the key.
        /// </summary>
        public string RLoginUsername
        {
            get
            {
                if (string.IsNullOrWhiteSpace(LoginUsername)) throw new MissingRequiredParameterException(PLoginUsername);
                return LoginUsername;
            }
        }
    }

    /// <summary>
    /// Declares no members, so it loads and saves only the parameters handled by
    /// GosConnectionBinder.
    /// </summary>
    public class LogOutBinder : GosConnectionBinder
    {
    }

    /// <summary>
    /// Adds one URL parameter, which RUrl treats as required.
    /// </summary>
    public class OpenUrlBinder : GosConnectionBinder
    {
        public const string PUrl = "URL";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Url = p.GetString(PUrl);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PUrl, Url);
        }

        public string RUrl
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Url)) throw new MissingRequiredParameterException(PUrl);
                return Url;
            }
        }

        public string Url { get { return _Url; } set { _Url = value; RaisePropertyChanged("Url"); } }
        private string _Url;
    }

    /// <summary>
    /// Builds on DeleteFileBinder, whose Load and Save run before the NEWNAME key is handled.
    /// </summary>
    public class RenameFileBinder : DeleteFileBinder
    {
        public const string PNewName = "NEWNAME";
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            
            NewName = p.GetString(PNewName);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // Writes the backing field, which always holds the same value that the NewName getter
            // returns.
            p.Set(PNewName, _NewName);
        }

        public string NewName { get { return _NewName; } set { _NewName = value; RaisePropertyChanged("NewName"); } }
        private string _NewName;

        /// <summary>
        /// A blank new name throws with PNewName as the key.
        /// </summary>
        public string RNewName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(NewName))
                {
                    throw new MissingRequiredParameterException(PNewName);
                }
                return NewName;
            }
        }
    }

    /// <summary>
    /// Of the five values here, only the program name has a required-value getter; the arguments,
    /// dataset name and both flags may be left empty or false.
    /// </summary>
    public class RunProgramBinder : GosConnectionBinder
    {
        public const string PProgramName = "PROGRAMNAME";
        public const string PArguments = "ARGUMENTS";
        /// <summary>
        /// RunScriptBinder uses the same key strings for the result dataset and the return flag.
        /// </summary>
        public const string PResultDataset = "RESULTDATASET";
        public const string PReturnImmediately = "RETURNIMMEDIATELY";
        public const string PActivateWindow = "ACTIVATEWINDOW";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ProgramName = p.GetString(PProgramName);
            Arguments = p.GetString(PArguments);
            ResultDataset = p.GetString(PResultDataset);
            // Both flags are read with GetBoolean, matching the bool values that Save writes.
            ReturnImmediately = p.GetBoolean(PReturnImmediately);
            ActivateWindow = p.GetBoolean(PActivateWindow);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PProgramName, ProgramName);
            p.Set(PArguments, Arguments);
            p.Set(PResultDataset, ResultDataset);
            p.Set(PReturnImmediately, ReturnImmediately);
            p.Set(PActivateWindow, ActivateWindow);
        }

        public string RProgramName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ProgramName))
                {
                    throw new MissingRequiredParameterException(PProgramName);
                }
                return ProgramName;
            }
        }

        public bool ActivateWindow { get { return _ActivateWindow; } set { _ActivateWindow = value; RaisePropertyChanged("ActivateWindow"); } }
        private bool _ActivateWindow;

        public bool ReturnImmediately { get { return _ReturnImmediately; } set { _ReturnImmediately = value; RaisePropertyChanged("ReturnImmediately"); } }
        private bool _ReturnImmediately;

        public string ResultDataset { get { return _ResultDataset; } set { _ResultDataset = value; RaisePropertyChanged("ResultDataset"); } }
        private string _ResultDataset;

        public string Arguments { get { return _Arguments; } set { _Arguments = value; RaisePropertyChanged("Arguments"); } }
        private string _Arguments;

        public string ProgramName { get { return _ProgramName; } set { _ProgramName = value; RaisePropertyChanged("ProgramName"); } }
        private string _ProgramName;
    }

    /// <summary>
    /// Uses the same Load and Save pattern as RunProgramBinder, but with an interpreter and a
    /// script in place of a program name and arguments.
    /// </summary>
    public class RunScriptBinder : GosConnectionBinder
    {
        public const string PInterpreter = "INTERPRETER";
        public const string PScript = "SCRIPT";
        public const string PResultDataset = "RESULTDATASET";
        public const string PReturnImmediately = "RETURNIMMEDIATELY";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Interpreter = p.GetString(PInterpreter);
            Script = p.GetString(PScript);
            ResultDataset = p.GetString(PResultDataset);
            ReturnImmediately = p.GetBoolean(PReturnImmediately);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PInterpreter, Interpreter);
            p.Set(PScript, Script);
            p.Set(PResultDataset, ResultDataset);
            p.Set(PReturnImmediately, ReturnImmediately);
        }

        /// <summary>
        /// Both the script and the interpreter are required; each has its own getter that throws
        /// when its value is blank.
        /// </summary>
        public string RScript
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Script))
                {
                    throw new MissingRequiredParameterException(PScript);
                }
                return Script;
            }
        }

        /// <summary>
        /// A blank interpreter throws with PInterpreter as the key, even when a script is present.
        /// </summary>
        public string RInterpreter
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Interpreter))
                {
                    throw new MissingRequiredParameterException(PInterpreter);
                }
                return Interpreter;
            }
        }

        public bool ReturnImmediately { get { return _ReturnImmediately; } set { _ReturnImmediately = value; RaisePropertyChanged("ReturnImmediately"); } }
        private bool _ReturnImmediately;

        public string ResultDataset { get { return _ResultDataset; } set { _ResultDataset = value; RaisePropertyChanged("ResultDataset"); } }
        private string _ResultDataset;

        public string Script { get { return _Script; } set { _Script = value; RaisePropertyChanged("Script"); } }
        private string _Script;

        public string Interpreter { get { return _Interpreter; } set { _Interpreter = value; RaisePropertyChanged("Interpreter"); } }
        private string _Interpreter;
    }

    /// <summary>
    /// Both the name and the value have required-value getters, so code that reads RValue cannot
    /// pass on an empty value.
    /// </summary>
    public class SetEnvVarBinder : GosConnectionBinder
    {
        public const string PName = "NAME";
        public const string PValue = "VALUE";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            Name = p.GetString(PName);
            Value = p.GetString(PValue);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PName, Name);
            p.Set(PValue, Value);
        }

        public string RName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Name))
                {
                    throw new MissingRequiredParameterException(PName);
                }
                return Name;
            }
        }
        public string Name { get { return _Name; } set { _Name = value; RaisePropertyChanged("Name"); } }
        private string _Name;

        /// <summary>
        /// A value made only of whitespace also throws, for example " ".
        /// </summary>
        public string RValue
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Value))
                {
                    throw new MissingRequiredParameterException(PValue);
                }
                return Value;
            }
        }
        public string Value { get { return _Value; } set { _Value = value; RaisePropertyChanged("Value"); } }
        private string _Value;
    }

    /// <summary>
    /// Declares nothing of its own, so it uses the same NAME and VALUE keys and the same checks as
    /// SetEnvVarBinder.
    /// </summary>
    public class SetGuestVarBinder : SetEnvVarBinder
    {

    }
}
