/*
 * Walks the whole catalogue through the example program's reflection helpers. It checks the two
 * actions and their activity counts, and that every title, label and keyword resource resolves to
 * non-blank text. It also checks that each default activity is listed, that no activity repeats,
 * that each id finds its own type again, which exceptions are declared, and that the CopyFrom
 * choices are labelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Example;
using AutoMate.Utilities.UI.Attributes;
using Xunit;

namespace AutoMate.Plugins.VmWare.Tests
{
    public class CatalogueTests
    {
        [Fact]
        public void PluginListsBothActionsWithTheirActivitiesTextsAndExceptions()
        {
            Assert.Equal("VMware", new VmWarePlugin().Group);
            // ToDictionary throws on a repeated key, so this line also proves the two tags are
            // distinct.
            var actions = Program.Actions().ToDictionary(a => a.GetType().GetCustomAttribute<ActionAttribute>().Tag);
            // The keys are sorted so the check does not depend on the order GetTypes returns.
            Assert.Equal(new[] { "amvmwareguest", "amvmwarevm" }, actions.Keys.OrderBy(tag => tag));
            Assert.IsType<VMOpsAction>(actions["amvmwarevm"]);
            Assert.IsType<GuestOSOpsAction>(actions["amvmwareguest"]);
            Assert.Equal(19, actions["amvmwarevm"].ActivityOrder.Length);
            Assert.Equal(24, actions["amvmwareguest"].ActivityOrder.Length);

            foreach (ActionInfo action in actions.Values)
            {
                var metadata = action.GetType().GetCustomAttribute<ActionMetadataAttribute>();
                foreach (string name in new[] { metadata.TitleResource, metadata.DescriptionResource, metadata.KeywordsResource })
                {
                    Assert.False(string.IsNullOrWhiteSpace(Program.Text(metadata.ResourceClass, name)), name);
                }
                Type defaultActivity = action.GetType().GetCustomAttribute<ActionAttribute>().DefaultActivity;
                Assert.Contains(defaultActivity, action.ActivityOrder);
                // A distinct count equal to the length means no activity type is listed twice.
                Assert.Equal(action.ActivityOrder.Length, action.ActivityOrder.Distinct().Count());
                foreach (Type activity in action.ActivityOrder)
                {
                    var id = activity.GetCustomAttribute<ActivityAttribute>();
                    Assert.Equal(action.GetType(), id.BelongsTo);
                    // Same holds only if no other type of this action shares the id, because
                    // FindActivity returns the first match.
                    Assert.Same(activity, Program.FindActivity(action, id.Id));
                    var labels = activity.GetCustomAttribute<ActivityMetadataAttribute>();
                    foreach (string name in new[] { labels.LabelResource, labels.TitleResource, labels.CategoryResource, labels.KeywordsResource })
                    {
                        Assert.False(string.IsNullOrWhiteSpace(Program.Text(labels.ResourceClass, name)), name);
                    }
                }

                var exceptions = new List<AutoMateException>();
                action.DeclareExceptions(exceptions);
                // Keying by code throws if two activity exceptions share a code.
                var codes = exceptions.OfType<ActivityException>().ToDictionary(e => e.Code, e => e.Message);
                Assert.Equal("The VMware operation failed.", codes[49002]);
                Assert.Equal("The VMware VIX API is not installed.", codes[49003]);
                // Eight counts all declared exceptions, the two coded ones included.
                Assert.Equal(8, exceptions.Count);
            }
            // The public static fields of an enum type are its members, each carrying its own
            // EnumMarkup.
            foreach (FieldInfo member in typeof(CopyFrom).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var markup = member.GetCustomAttribute<EnumMarkupAttribute>();
                Assert.False(string.IsNullOrWhiteSpace(Program.Text(markup.ResourceClass, markup.LabelResource)));
            }
        }
    }
}
