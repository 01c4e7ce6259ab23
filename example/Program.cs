// Example host: does the host program's part so that the plug-in can be tried. It finds the
// actions and activities through the plug-in's own attributes, as the host would; the host
// program itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace AutoMate.Plugins.VmWare.Example
{
    /// <summary>
    /// Runs the plug-in from the command line. With no arguments it prints the catalogue. Otherwise
    /// it takes an action tag, an activity id and KEY=VALUE pairs, and runs that one step.
    /// </summary>
    public static class Program
    {
        // The host's editor stores these values encrypted.
        private static readonly String[] SecretKeys = { "PASSWORD", "GUESTPASSWORD", "LOGINPASSWORD" };

        /// <summary>
        /// Returns 0 after the catalogue or a step has been printed. Returns 1 when the tag or the
        /// activity id matches nothing, and then nothing is run.
        /// </summary>
        public static int Main(String[] args)
        {
            if (args.Length == 0)
            {
                ListCatalogue();
                return 0;
            }
            ActionInfo action = FindAction(args[0]);
            if (action == null)
            {
                Console.WriteLine("Unknown action tag: {0}", args[0]);
                return 1;
            }
            // The activity is looked up only when a second argument exists, so a missing id takes
            // the same error path as an unknown one and prints "(none)".
            Type activity = args.Length > 1 ? FindActivity(action, args[1]) : null;
            if (activity == null)
            {
                Console.WriteLine("Unknown activity id for {0}: {1}", args[0], args.Length > 1 ? args[1] : "(none)");
                return 1;
            }
            // The context is built from the chosen action because its key comes from that action's
            // CryptPassphrase, so values encrypted here decrypt with the same action during Load
            // and Save.
            var context = new Context(action);
            var p = new AmlParam();
            foreach (String pair in args.Skip(2))
            {
                // A count of 2 keeps any later '=' in the value, so "ARGUMENTS=a=b" gives key
                // ARGUMENTS and value "a=b". A pair with no '=' gets a null value, and
                // AmlParam.Set then leaves that key absent.
                String[] keyValue = pair.Split(new[] { '=' }, 2);
                String value = keyValue.Length > 1 ? keyValue[1] : null;
                // Secret keys are encrypted before Load so the binder receives them in the form
                // the host's editor stores. A null value is passed on unencrypted because Encrypt
                // could not take null.
                p.Set(keyValue[0], SecretKeys.Contains(keyValue[0]) && value != null ? context.Encrypt(value) : value);
            }
            String description;
            AmlParam saved = RunStep(context, activity, p, out description);
            Console.WriteLine(description);
            // The saved pairs print in the dictionary's enumeration order, not in argument order.
            foreach (KeyValuePair<String, String> pair in saved)
            {
                Console.WriteLine("{0}={1}", pair.Key, pair.Value);
            }
            return 0;
        }

        /// <summary>
        /// Every type in the plug-in's assembly that carries ActionAttribute is created through its
        /// parameterless constructor. The query is lazy, so each enumeration makes new instances.
        /// </summary>
        public static IEnumerable<ActionInfo> Actions()
        {
            return typeof(VmWarePlugin).Assembly.GetTypes()
                .Where(t => t.GetCustomAttribute<ActionAttribute>() != null)
                .Select(t => (ActionInfo)Activator.CreateInstance(t));
        }

        public static ActionInfo FindAction(String tag)
        {
            // The tag comparison is exact and case-sensitive. It yields null when no action
            // matches.
            return Actions().FirstOrDefault(a => a.GetType().GetCustomAttribute<ActionAttribute>().Tag == tag);
        }

        public static Type FindActivity(ActionInfo action, String id)
        {
            return typeof(VmWarePlugin).Assembly.GetTypes().FirstOrDefault(t =>
            {
                var activity = t.GetCustomAttribute<ActivityAttribute>();
                // An activity must match the id and must also belong to exactly this action's
                // type, so an id such as "connect" that both actions use resolves separately for
                // each.
                return activity != null && activity.Id == id && activity.BelongsTo == action.GetType();
            });
        }

        /// <summary>
        /// Reads a text named by a metadata attribute from its resource class.
        /// </summary>
        public static String Text(Type resourceClass, String name)
        {
            // GetValue is given a null target because the property is static.
            return (String)resourceClass.GetProperty(name, BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        /// <summary>
        /// Loads the step into the binder that the activity names, describes it and saves it into
        /// fresh parameters.
        /// </summary>
        public static AmlParam RunStep(IContext context, Type activityType, AmlParam p, out String description)
        {
            // The binder type comes from the activity's own attribute, not from the action.
            Type binderType = activityType.GetCustomAttribute<ActivityAttribute>().BinderType;
            var binder = (GenericBinder)Activator.CreateInstance(binderType);
            // Load must come first because DescribeStep reads the binder's loaded state. Save then
            // writes into a fresh AmlParam, so the result holds only what the binder writes back
            // and never echoes the input keys.
            binder.Load(p, context);
            var args = new DescribeStepArgs(binder, new StringBuilder());
            ((ActivityInfo)Activator.CreateInstance(activityType)).DescribeStep(args);
            description = args.Builder.ToString();
            var saved = new AmlParam();
            binder.Save(saved, context);
            return saved;
        }

        /// <summary>
        /// Prints the plug-in group and whether the VIX API is present, then each action with its
        /// title, licence, default activity, declared exceptions and activities in ActivityOrder
        /// order.
        /// </summary>
        private static void ListCatalogue()
        {
            Console.WriteLine("Plug-in group: {0}", new VmWarePlugin().Group);
            Console.WriteLine("VIX API installed: {0}", VmWare.IsVixInstalled());
            foreach (ActionInfo action in Actions())
            {
                var tag = action.GetType().GetCustomAttribute<ActionAttribute>();
                var metadata = action.GetType().GetCustomAttribute<ActionMetadataAttribute>();
                Console.WriteLine();
                Console.WriteLine("Action {0}: {1}", tag.Tag, Text(metadata.ResourceClass, metadata.TitleResource));
                Console.WriteLine("  licence: {0}", metadata.LicenseNeeded);
                Console.WriteLine("  default activity: {0}", tag.DefaultActivity.GetCustomAttribute<ActivityAttribute>().Id);
                var exceptions = new List<AutoMateException>();
                action.DeclareExceptions(exceptions);
                foreach (AutoMateException exception in exceptions)
                {
                    var activityException = exception as ActivityException;
                    // ActivityException entries show their numeric code; every other exception
                    // shows its type name instead.
                    Console.WriteLine("  exception {0}: {1}",
                        activityException != null ? activityException.Code.ToString() : exception.GetType().Name, exception.Message);
                }
                Console.WriteLine("  activities:");
                foreach (Type activity in action.ActivityOrder)
                {
                    var metadataOfActivity = activity.GetCustomAttribute<ActivityMetadataAttribute>();
                    Console.WriteLine("    {0} - {1}", activity.GetCustomAttribute<ActivityAttribute>().Id,
                        Text(metadataOfActivity.ResourceClass, metadataOfActivity.LabelResource));
                }
            }
        }
    }
}
