/*
 * Checks how binders describe and save steps. A timeout at its default is treated as unset, and
 * optional clauses and flags appear only when given. Enum choices are stored as their parameter
 * text, and unknown text falls back to a default. The connection summary built from raw parameters
 * depends on a host type. Most rows repeat a check across the machine and guest actions and across
 * connect and ordinary activities, since each pair may have its own binder.
 */
using System.Text;
using AutoMate.Plugins.VmWare.Actions;
using Xunit;

namespace AutoMate.Plugins.VmWare.Tests
{
    /// <summary>
    /// Defaults, optional clauses and flags, enum text, and the summary from raw parameters.
    /// </summary>
    public class DescriptionTests
    {
        /// <summary>
        /// Each row gives a timeout key and its default for one activity. The last column says
        /// whether a changed value should show in the description; connect activities save such a
        /// timeout but do not describe it.
        /// </summary>
        [Theory]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/v HOSTTYPE=Workstation", "TIMEOUT", "300", true)]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/v HOSTTYPE=Workstation", "OPENVMTIMEOUT", "60", true)]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/v HOSTTYPE=Workstation", "CONNECTIONTIMEOUT", "60", true)]
        [InlineData("amvmwarevm", "poweroff_vm", "VMPATH=/v SESSION=s1", "TOOLSTIMEOUT", "300", true)]
        [InlineData("amvmwarevm", "reset_vm", "VMPATH=/v SESSION=s1", "TOOLSTIMEOUT", "300", true)]
        [InlineData("amvmwarevm", "installtools", "VMPATH=/v SESSION=s1", "POWERONTIMEOUT", "60", true)]
        [InlineData("amvmwarevm", "connect", "HOSTTYPE=Workstation SESSION=c", "CONNECTIONTIMEOUT", "60", false)]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Workstation VMPATH=/v", "TIMEOUT", "1200", true)]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Workstation VMPATH=/v", "OPENVMTIMEOUT", "60", true)]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Workstation VMPATH=/v", "POWERONTIMEOUT", "60", true)]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Workstation VMPATH=/v", "TOOLSTIMEOUT", "300", true)]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Workstation VMPATH=/v", "LOGINTIMEOUT", "60", true)]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Workstation VMPATH=/v", "CONNECTIONTIMEOUT", "60", true)]
        [InlineData("amvmwareguest", "connect", "HOSTTYPE=Workstation VMPATH=/v SESSION=c", "OPENVMTIMEOUT", "60", false)]
        [InlineData("amvmwareguest", "connect", "HOSTTYPE=Workstation VMPATH=/v SESSION=c", "POWERONTIMEOUT", "60", false)]
        [InlineData("amvmwareguest", "connect", "HOSTTYPE=Workstation VMPATH=/v SESSION=c", "TOOLSTIMEOUT", "300", false)]
        [InlineData("amvmwareguest", "connect", "HOSTTYPE=Workstation VMPATH=/v SESSION=c", "LOGINTIMEOUT", "60", false)]
        [InlineData("amvmwareguest", "connect", "HOSTTYPE=Workstation VMPATH=/v SESSION=c", "CONNECTIONTIMEOUT", "60", false)]
        public void TimeoutAtItsDefaultIsNeitherSavedNorDescribed(string tag, string id, string pairs, string key, string byDefault, bool described)
        {
            // Three steps compare the timeout left unset, given at its default, and changed to 7.
            var unset = new Step(tag, id, pairs);
            var atDefault = new Step(tag, id, pairs + " " + key + "=" + byDefault);
            var changed = new Step(tag, id, pairs + " " + key + "=7");

            // Equal descriptions and saved keys show that a value equal to the default is handled
            // exactly as if it were absent.
            Assert.Equal(unset.Description, atDefault.Description);
            Assert.Equal(unset.SavedKeys, atDefault.SavedKeys);
            Assert.False(atDefault.Saved.Has(key));
            Assert.Equal("7", changed.Saved.GetString(key));
            // For described rows the text must contain " 7 seconds", with the leading space
            // keeping "17" or "70" from matching.
            Assert.Equal(described, changed.Description.Contains(" 7 seconds"));
        }

        /// <summary>
        /// Each row adds one option to a valid step and names the clause that option must add.
        /// Flags are given as "True", which AmlParam reads back as set.
        /// </summary>
        [Theory]
        [InlineData("amvmwarevm", "poweroff_vm", "VMPATH=/v SESSION=s1", "SOFT=True", ", soft (shutting the guest down first)")]
        [InlineData("amvmwarevm", "reset_vm", "VMPATH=/v SESSION=s1", "SOFT=True", ", soft (shutting the guest down first)")]
        [InlineData("amvmwarevm", "clone_vm", "VMPATH=/v DESTVMPATH=/w SESSION=s1", "LINKED=True", ", as a linked clone")]
        [InlineData("amvmwarevm", "delete_vm", "VMPATH=/v SESSION=s1", "DELETEDISKFILES=True", ", deleting its disk files")]
        [InlineData("amvmwarevm", "create_snapshot", "VMPATH=/v SNAPNAME=n SESSION=s1", "INCLUDEMEMORY=True", ", include memory: True")]
        [InlineData("amvmwarevm", "create_snapshot", "VMPATH=/v SNAPNAME=n SESSION=s1", "SNAPDESC=clean", ", description \"clean\"")]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/v HOSTTYPE=Server", "SERVER=esx", ", server \"esx\"")]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/v HOSTTYPE=Server", "USERNAME=root", ", user \"root\"")]
        [InlineData("amvmwareguest", "list_directory", "GUESTDIR=d RESULTDATASET=r SESSION=s1", "RECURSIVE=True", ", including subfolders")]
        [InlineData("amvmwareguest", "run_program", "PROGRAMNAME=p SESSION=s1", "ARGUMENTS=-x", ", with arguments \"-x\"")]
        [InlineData("amvmwareguest", "run_program", "PROGRAMNAME=p SESSION=s1", "RETURNIMMEDIATELY=True", ", returning immediately")]
        [InlineData("amvmwareguest", "run_program", "PROGRAMNAME=p SESSION=s1", "ACTIVATEWINDOW=True", ", activating its window")]
        [InlineData("amvmwareguest", "run_script", "INTERPRETER=i SESSION=s1", "RETURNIMMEDIATELY=True", ", returning immediately")]
        [InlineData("amvmwareguest", "login", "LOGINUSERNAME=bob SESSION=s1", "LOGINCONSOLE=True", ", in the console session")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Server VMPATH=/v", "SERVER=esx", ", server \"esx\"")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Server VMPATH=/v", "USERNAME=root", ", user \"root\"")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Server VMPATH=/v", "GUESTUSERNAME=bob", ", guest user \"bob\"")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Server VMPATH=/v", "CONSOLE=True", ", in the console session")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f HOSTTYPE=Server VMPATH=/v", "LAUNCHGUI=True", ", launching the GUI")]
        public void OptionalClauseAppearsOnlyWhenSet(string tag, string id, string pairs, string option, string clause)
        {
            var without = new Step(tag, id, pairs);
            var with = new Step(tag, id, pairs + " " + option);

            Assert.DoesNotContain(clause, without.Description);
            Assert.Contains(clause, with.Description);
            // Splitting on every '=' is enough here because no option value contains one.
            string[] keyValue = option.Split('=');
            // The option's value is saved as given, for example SOFT as "True" and SNAPDESC as
            // "clean".
            Assert.Equal(keyValue[1], with.Saved.GetString(keyValue[0]));
        }

        [Fact]
        public void EnumsAreStoredAsTheirParameterTextAndUnknownTextReadsAsTheDefault()
        {
            // With no COPYFROM the saved text is host_to_guest, so the binder writes its default
            // choice. It is stored as the EnumMarkup Parameter text, not the member name.
            Assert.Equal("host_to_guest", new Step("amvmwareguest", "copy_file", "SESSION=s1").Saved.GetString("COPYFROM"));
            Assert.Equal("guest_to_host", new Step("amvmwareguest", "copy_file", "SESSION=s1 COPYFROM=guest_to_host").Saved.GetString("COPYFROM"));
            Assert.Equal("Player", new Step("amvmwarevm", "pause_vm", "HOSTTYPE=Player").Saved.GetString("HOSTTYPE"));
            // Unknown text such as "other" matches no member's Parameter, so GetEnum returns the
            // default, saved here as VIServer. The same holds for both actions and for connect as
            // well as ordinary activities.
            Assert.Equal("VIServer", new Step("amvmwarevm", "pause_vm", "HOSTTYPE=other").Saved.GetString("HOSTTYPE"));
            Assert.Equal("VIServer", new Step("amvmwarevm", "connect", "HOSTTYPE=other").Saved.GetString("HOSTTYPE"));
            Assert.Equal("VIServer", new Step("amvmwareguest", "delete_file", "HOSTTYPE=other").Saved.GetString("HOSTTYPE"));
            Assert.Equal("VIServer", new Step("amvmwareguest", "connect", "HOSTTYPE=other").Saved.GetString("HOSTTYPE"));
        }

        [Fact]
        public void RawParameterSummaryNeedsHostTypeAndMachineOverloadAppendsNothing()
        {
            var p = new AmlParam();
            // Every pair has exactly one '=', so the two splits give the key and value.
            foreach (string pair in ("SESSION=s1 HOSTTYPE=Server SERVER=esx USERNAME=root GUESTUSERNAME=bob CONSOLE=True LAUNCHGUI=True " +
                "CONNECTIONTIMEOUT=1 LOGINTIMEOUT=2 POWERONTIMEOUT=3 OPENVMTIMEOUT=4 TOOLSTIMEOUT=5").Split(' '))
            {
                p.Set(pair.Split('=')[0], pair.Split('=')[1]);
            }
            var guest = new StringBuilder();
            var machine = new StringBuilder();
            var withoutHostType = new StringBuilder();

            // The guest overload writes every clause in a fixed order. The virtual machine clause
            // shows "" because VMPATH is absent, and each timeout is read as given, not compared
            // with a default.
            GuestOSOpsAction.AppendConnectionInformation(guest, p);
            // The machine overload appends nothing even when given the full set of parameters.
            VMOpsAction.AppendConnectionInformation(machine, p);
            // The cast selects the string overload, since a bare null would be ambiguous between
            // the String and Enum overloads. A null value then removes HOSTTYPE.
            p.Set("HOSTTYPE", (string)null);
            GuestOSOpsAction.AppendConnectionInformation(withoutHostType, p);

            Assert.Equal(", on a Server host, server \"esx\", user \"root\", virtual machine \"\", guest user \"bob\", " +
                "in the console session, launching the GUI, connection timeout 1 seconds, login timeout 2 seconds, " +
                "power-on timeout 3 seconds, open timeout 4 seconds, tools timeout 5 seconds", guest.ToString());
            Assert.Equal("", machine.ToString());
            // Without HOSTTYPE the guest overload appends nothing at all, although SESSION and the
            // other keys are still present.
            Assert.Equal("", withoutHostType.ToString());
        }
    }
}
