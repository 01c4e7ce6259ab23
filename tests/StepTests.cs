/*
 * Runs every host and guest activity through Step, which loads a step the way the example host
 * does, and then checks the saved form by loading it again. Each case gives an action tag, an
 * activity id and the input as space-separated KEY=VALUE pairs. Step finds the activity, loads it
 * with those pairs and keeps the description and the saved AmlParam. Feeding that saved AmlParam
 * back through Program.RunStep with the same context and activity must give the same description
 * and the same set of saved keys, so a step survives being saved and reloaded.
 */
using AutoMate.Plugins.VmWare.Example;
using Xunit;

namespace AutoMate.Plugins.VmWare.Tests
{
    /// <summary>
    /// One step a job: loaded, described, saved, and loaded back from what was saved.
    /// </summary>
    public class StepTests
    {
        /// <summary>
        /// Columns: action tag (amvmwarevm for host and virtual machine steps, amvmwareguest for
        /// guest steps), activity id, input pairs, expected description, and expected saved keys
        /// sorted ordinally and joined by spaces. Values can't contain spaces, because the pairs
        /// are split on them, but they may contain '=', because each pair splits at its first '='.
        /// Saved keys need not equal the input keys: both copy_file rows save COPYFROM, and without
        /// COPYFROM the copy runs from the host file to the guest file. Descriptions follow the
        /// keys given, as in "using session" for SESSION.
        /// </summary>
        [Theory]
        [InlineData("amvmwarevm", "connect", "HOSTTYPE=Workstation SESSION=vm1",
            "Connect to a VMware host as session \"vm1\"",
            "HOSTTYPE SESSION")]
        [InlineData("amvmwarevm", "disconnect", "SESSION=vm1",
            "Close VMware session \"vm1\"",
            "SESSION")]
        [InlineData("amvmwarevm", "poweron_vm", "VMPATH=/vms/a.vmx HOSTTYPE=Workstation TIMEOUT=120",
            "Power on virtual machine \"/vms/a.vmx\", timeout 120 seconds, on a Workstation host",
            "HOSTTYPE TIMEOUT VMPATH")]
        [InlineData("amvmwarevm", "poweroff_vm", "VMPATH=/vms/a.vmx SESSION=s1",
            "Power off virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "SESSION VMPATH")]
        [InlineData("amvmwarevm", "reset_vm", "VMPATH=/vms/a.vmx HOSTTYPE=Server SERVER=esx USERNAME=root",
            "Reset virtual machine \"/vms/a.vmx\", on a Server host, server \"esx\", user \"root\"",
            "HOSTTYPE SERVER USERNAME VMPATH")]
        [InlineData("amvmwarevm", "suspend_vm", "VMPATH=/vms/a.vmx SESSION=s1",
            "Suspend virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "SESSION VMPATH")]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/vms/a.vmx OPENVMTIMEOUT=30 SESSION=s1",
            "Pause virtual machine \"/vms/a.vmx\", open timeout 30 seconds, using session \"s1\"",
            "OPENVMTIMEOUT SESSION VMPATH")]
        [InlineData("amvmwarevm", "unpause_vm", "VMPATH=/vms/a.vmx SESSION=s1",
            "Unpause virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "SESSION VMPATH")]
        [InlineData("amvmwarevm", "list_runningvms", "RESULTDATASET=vms SESSION=s1",
            "List the running virtual machines into dataset \"vms\", using session \"s1\"",
            "RESULTDATASET SESSION")]
        [InlineData("amvmwarevm", "list_registeredvms", "RESULTDATASET=vms HOSTTYPE=VIServer SERVER=vc CONNECTIONTIMEOUT=90",
            "List the registered virtual machines into dataset \"vms\", on a VIServer host, server \"vc\", connection timeout 90 seconds",
            "CONNECTIONTIMEOUT HOSTTYPE RESULTDATASET SERVER")]
        [InlineData("amvmwarevm", "register_vm", "VMPATH=/vms/a.vmx SESSION=s1",
            "Register virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "SESSION VMPATH")]
        [InlineData("amvmwarevm", "unregister_vm", "VMPATH=/vms/a.vmx SESSION=s1",
            "Unregister virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "SESSION VMPATH")]
        [InlineData("amvmwarevm", "clone_vm", "VMPATH=/vms/a.vmx DESTVMPATH=/vms/b.vmx SESSION=s1",
            "Clone virtual machine \"/vms/a.vmx\" to \"/vms/b.vmx\", using session \"s1\"",
            "DESTVMPATH SESSION VMPATH")]
        [InlineData("amvmwarevm", "delete_vm", "VMPATH=/vms/a.vmx SESSION=s1",
            "Delete virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "SESSION VMPATH")]
        [InlineData("amvmwarevm", "installtools", "VMPATH=/vms/a.vmx SESSION=s1",
            "Install VMware Tools in virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "SESSION VMPATH")]
        [InlineData("amvmwarevm", "create_snapshot", "VMPATH=/vms/a.vmx SNAPNAME=before SNAPDESC=clean SESSION=s1",
            "Create snapshot \"before\" of virtual machine \"/vms/a.vmx\", description \"clean\", using session \"s1\"",
            "SESSION SNAPDESC SNAPNAME VMPATH")]
        [InlineData("amvmwarevm", "delete_snapshot", "VMPATH=/vms/a.vmx SNAPNAME=before SESSION=s1",
            "Delete snapshot \"before\" of virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "SESSION SNAPNAME VMPATH")]
        [InlineData("amvmwarevm", "revert_to_snapshot", "VMPATH=/vms/a.vmx SNAPNAME=before SESSION=s1",
            "Revert virtual machine \"/vms/a.vmx\" to snapshot \"before\", using session \"s1\"",
            "SESSION SNAPNAME VMPATH")]
        [InlineData("amvmwarevm", "list_snapshots", "VMPATH=/vms/a.vmx RESULTDATASET=snaps SESSION=s1",
            "List the snapshots into dataset \"snaps\" for virtual machine \"/vms/a.vmx\", using session \"s1\"",
            "RESULTDATASET SESSION VMPATH")]
        [InlineData("amvmwareguest", "connect", "HOSTTYPE=Player VMPATH=/vms/a.vmx GUESTUSERNAME=bob TIMEOUT=500 SESSION=g1",
            "Connect to a guest system as session \"g1\"",
            "GUESTUSERNAME HOSTTYPE SESSION TIMEOUT VMPATH")]
        [InlineData("amvmwareguest", "disconnect", "SESSION=g1",
            "Close guest session \"g1\"",
            "SESSION")]
        [InlineData("amvmwareguest", "login", "LOGINUSERNAME=bob SESSION=g1",
            "Log in to the guest system as \"bob\", using session \"g1\"",
            "LOGINUSERNAME SESSION")]
        [InlineData("amvmwareguest", "logout", "SESSION=g1",
            "Log out of the guest system, using session \"g1\"",
            "SESSION")]
        [InlineData("amvmwareguest", "copy_file", "HOSTFILE=/tmp/a.txt GUESTFILE=c:/a.txt SESSION=g1",
            "Copy file \"/tmp/a.txt\" to \"c:/a.txt\", using session \"g1\"",
            "COPYFROM GUESTFILE HOSTFILE SESSION")]
        [InlineData("amvmwareguest", "copy_file", "COPYFROM=guest_to_host HOSTFILE=/tmp/a.txt GUESTFILE=c:/a.txt SESSION=g1",
            "Copy file \"c:/a.txt\" to \"/tmp/a.txt\", using session \"g1\"",
            "COPYFROM GUESTFILE HOSTFILE SESSION")]
        [InlineData("amvmwareguest", "rename_file", "GUESTFILE=c:/a.txt NEWNAME=b.txt SESSION=g1",
            "Rename guest file \"c:/a.txt\" to \"b.txt\", using session \"g1\"",
            "GUESTFILE NEWNAME SESSION")]
        [InlineData("amvmwareguest", "file_exists", "GUESTFILE=c:/a.txt RESULTVARIABLE=found SESSION=g1",
            "Check whether guest file \"c:/a.txt\" exists, result into variable \"found\", using session \"g1\"",
            "GUESTFILE RESULTVARIABLE SESSION")]
        [InlineData("amvmwareguest", "get_file_information", "GUESTFILE=c:/a.txt RESULTDATASET=info SESSION=g1",
            "Get information on guest file \"c:/a.txt\" into dataset \"info\", using session \"g1\"",
            "GUESTFILE RESULTDATASET SESSION")]
        [InlineData("amvmwareguest", "create_temp_file", "RESULTVARIABLE=temp SESSION=g1",
            "Create a temporary guest file, its path into variable \"temp\", using session \"g1\"",
            "RESULTVARIABLE SESSION")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=c:/a.txt HOSTTYPE=Workstation VMPATH=/vms/a.vmx TIMEOUT=30",
            "Delete guest file \"c:/a.txt\", timeout 30 seconds, on a Workstation host, virtual machine \"/vms/a.vmx\"",
            "GUESTFILE HOSTTYPE TIMEOUT VMPATH")]
        [InlineData("amvmwareguest", "list_directory", "GUESTDIR=c:/data RESULTDATASET=files SESSION=g1",
            "List guest folder \"c:/data\" into dataset \"files\", using session \"g1\"",
            "GUESTDIR RESULTDATASET SESSION")]
        [InlineData("amvmwareguest", "create_directory", "GUESTDIR=c:/data SESSION=g1",
            "Create guest folder \"c:/data\", using session \"g1\"",
            "GUESTDIR SESSION")]
        [InlineData("amvmwareguest", "delete_directory", "GUESTDIR=c:/data SESSION=g1",
            "Delete guest folder \"c:/data\", using session \"g1\"",
            "GUESTDIR SESSION")]
        [InlineData("amvmwareguest", "directory_exists", "GUESTDIR=c:/data RESULTVARIABLE=found SESSION=g1",
            "Check whether guest folder \"c:/data\" exists, result into variable \"found\", using session \"g1\"",
            "GUESTDIR RESULTVARIABLE SESSION")]
        [InlineData("amvmwareguest", "list_process", "RESULTDATASET=procs SESSION=g1",
            "List the guest processes into dataset \"procs\", using session \"g1\"",
            "RESULTDATASET SESSION")]
        [InlineData("amvmwareguest", "kill_process", "PROCESSID=42 SESSION=g1",
            "End guest process 42, using session \"g1\"",
            "PROCESSID SESSION")]
        [InlineData("amvmwareguest", "run_program", "PROGRAMNAME=notepad.exe SESSION=g1",
            "Run program \"notepad.exe\" in the guest system, using session \"g1\"",
            "PROGRAMNAME SESSION")]
        [InlineData("amvmwareguest", "run_script", "INTERPRETER=cmd.exe SCRIPT=dir SESSION=g1",
            "Run a script with interpreter \"cmd.exe\" in the guest system, using session \"g1\"",
            "INTERPRETER SCRIPT SESSION")]
        [InlineData("amvmwareguest", "capture_screen_image", "IMAGE=c:/shot.png SESSION=g1",
            "Capture the guest screen to image \"c:/shot.png\", using session \"g1\"",
            "IMAGE SESSION")]
        [InlineData("amvmwareguest", "openurl", "URL=http://localhost/ SESSION=g1",
            "Open URL \"http://localhost/\" in the guest system, using session \"g1\"",
            "SESSION URL")]
        [InlineData("amvmwareguest", "get_variable", "NAME=count RESULTVARIABLE=n SESSION=g1",
            "Get guest variable \"count\" into variable \"n\", using session \"g1\"",
            "NAME RESULTVARIABLE SESSION")]
        [InlineData("amvmwareguest", "set_variable", "NAME=count VALUE=3 SESSION=g1",
            "Set guest variable \"count\" to \"3\", using session \"g1\"",
            "NAME SESSION VALUE")]
        [InlineData("amvmwareguest", "get_environment_variable", "NAME=PATH RESULTVARIABLE=path SESSION=g1",
            "Get guest environment variable \"PATH\" into variable \"path\", using session \"g1\"",
            "NAME RESULTVARIABLE SESSION")]
        [InlineData("amvmwareguest", "set_environment_variable", "NAME=LANG VALUE=C SESSION=g1",
            "Set guest environment variable \"LANG\" to \"C\", using session \"g1\"",
            "NAME SESSION VALUE")]
        public void StepIsDescribedSavedAndLoadedBack(string tag, string id, string pairs, string description, string savedKeys)
        {
            // Step looks up the action and activity, builds a Context on the action, loads the
            // pairs into a fresh AmlParam and runs it once. Because no prepare callback is passed,
            // the input is exactly the pairs given. Empty entries are dropped, so doubled spaces
            // in the pairs are harmless. A pair without '=' fails while it is being split, before
            // anything runs.
            var step = new Step(tag, id, pairs);

            // The description comes from that first run: for poweron_vm, TIMEOUT=120 and
            // HOSTTYPE=Workstation become "timeout 120 seconds, on a Workstation host". Host steps
            // without SESSION, such as reset_vm, describe the host type, server and user instead
            // of a session.
            Assert.Equal(description, step.Description);
            // Only key names are compared, not their values. The ordinal sort makes the order
            // independent of the input order, so input VMPATH, HOSTTYPE, TIMEOUT is expected as
            // "HOSTTYPE TIMEOUT VMPATH". A key that the binder adds, such as COPYFROM, still
            // appears.
            Assert.Equal(savedKeys, step.SavedKeys);
            // Receives the description produced by the second run.
            string again;
            // The saved AmlParam now serves as the input, with the same context and activity, just
            // as when a saved step is loaded back. The run returns its own saved result.
            AmlParam savedAgain = Program.RunStep(step.Context, step.Activity, step.Saved, out again);
            // Equal descriptions mean the saved form keeps every value the description uses,
            // including the defaulted COPYFROM that fixes the copy direction.
            Assert.Equal(description, again);
            // Saving again must neither add nor drop keys, so the saved key set is stable after
            // the first round.
            Assert.Equal(savedKeys, Step.Keys(savedAgain));
        }
    }
}
