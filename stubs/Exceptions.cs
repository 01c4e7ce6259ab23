// Stand-in for the host's plug-in interface: the exceptions that a step can raise. The host
// program itself is not rebuilt.
using System;

namespace AutoMate.Plugins
{
    public class AutoMateException : Exception
    {
        public AutoMateException(String message) : base(message)
        {
        }
    }

    public class ActionNotSupportedException : AutoMateException
    {
        public ActionNotSupportedException() : base("The action is not supported.")
        {
        }
    }

    public class MissingRequiredParameterException : AutoMateException
    {
        public MissingRequiredParameterException() : base("A required parameter is missing.")
        {
        }

        public MissingRequiredParameterException(String key)
            : base(String.Format("The required parameter {0} is missing.", key))
        {
        }
    }

    public class VariableNotFoundException : AutoMateException
    {
        public VariableNotFoundException() : base("The variable was not found.")
        {
        }
    }

    public class VariableUpdateException : AutoMateException
    {
        public VariableUpdateException() : base("The variable could not be updated.")
        {
        }
    }

    public class SessionInUseException : AutoMateException
    {
        public SessionInUseException() : base("The session is already in use.")
        {
        }
    }

    public class SessionNotFoundException : AutoMateException
    {
        public SessionNotFoundException() : base("The session was not found.")
        {
        }
    }

    /// <summary>
    /// An activity's own failure, told apart from the others by its numeric code.
    /// </summary>
    public class ActivityException : AutoMateException
    {
        public ActivityException(Enum code, String message) : base(message)
        {
            Code = Convert.ToInt32(code);
        }

        public int Code { get; private set; }
    }
}
