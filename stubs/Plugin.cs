// Stand-in for the host's plug-in interface: the base classes that a plug-in, its actions and
// their activities derive from. The host program itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Text;

namespace AutoMate.Plugins
{
    public class PluginInfo
    {
        public virtual String Group
        {
            get { return null; }
        }
    }

    public abstract class ActionInfo
    {
        private const String PSession = "SESSION";

        /// <summary>
        /// Keys the encryption of this action's secret values.
        /// </summary>
        public virtual String CryptPassphrase
        {
            get { return String.Empty; }
        }

        public virtual void DeclareExceptions(IList<AutoMateException> exceptions)
        {
        }

        protected abstract Type[] GetActivityOrder();

        /// <summary>
        /// The activity types in the order the host presents them.
        /// </summary>
        public Type[] ActivityOrder
        {
            get { return GetActivityOrder(); }
        }

        public String GetSessionName(AmlParam p)
        {
            return p.GetString(PSession);
        }

        public void SetSessionName(AmlParam p, String sessionName)
        {
            p.Set(PSession, sessionName);
        }
    }

    public class ActivityInfo
    {
        public virtual void DescribeStep(DescribeStepArgs args)
        {
        }
    }

    public class DescribeStepArgs
    {
        public DescribeStepArgs(GenericBinder binder, StringBuilder builder)
        {
            Binder = binder;
            Builder = builder;
        }

        public GenericBinder Binder { get; private set; }
        public StringBuilder Builder { get; private set; }
    }
}
