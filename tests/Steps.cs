using System;
using System.Linq;
using AutoMate.Plugins.VmWare.Example;

namespace AutoMate.Plugins.VmWare.Tests
{
    /// <summary>
    /// A step run as the example host runs it: the activity found by its action tag and id, the
    /// binder that it names loaded, the step described and saved.
    /// </summary>
    public class Step
    {
        public Step(String tag, String id, String pairs, Action<AmlParam, IContext> prepare = null)
        {
            ActionInfo action = Program.FindAction(tag);
            Activity = Program.FindActivity(action, id);
            Context = new Context(action);
            var input = new AmlParam();
            foreach (String pair in pairs.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                String[] keyValue = pair.Split(new[] { '=' }, 2);
                input.Set(keyValue[0], keyValue[1]);
            }
            if (prepare != null)
            {
                prepare(input, Context);
            }
            String description;
            Saved = Program.RunStep(Context, Activity, input, out description);
            Description = description;
        }

        public Type Activity { get; private set; }
        public Context Context { get; private set; }
        public AmlParam Saved { get; private set; }
        public String Description { get; private set; }

        public String SavedKeys
        {
            get { return Keys(Saved); }
        }

        public static String Keys(AmlParam p)
        {
            return String.Join(" ", p.Select(pair => pair.Key).OrderBy(key => key, StringComparer.Ordinal));
        }
    }
}
