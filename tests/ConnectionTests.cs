/*
 * Drives both actions' binders through Step with space-separated KEY=VALUE pairs and checks what
 * comes out: which connection mode wins, which host credentials survive a save, and that passwords
 * are saved encrypted. The machine and guest variants of the same activity get the same rows so
 * both binder families are held to one rule.
 */
using Xunit;

namespace AutoMate.Plugins.VmWare.Tests
{
    /// <summary>
    /// Connection mode, host credentials and passwords, in the machine binders and the guest
    /// binders alike.
    /// </summary>
    public class ConnectionTests
    {
        /// <summary>
        /// A SESSION wins over HOSTTYPE, and HOSTTYPE, SERVER and CONNECTIONTIMEOUT are then
        /// dropped. With HOSTTYPE alone the step runs in host mode. With neither it falls back to a
        /// session with an empty name. Guest steps also drop VMPATH in session mode but describe it
        /// in host mode; machine steps always keep it.
        /// </summary>
        [Theory]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/v SESSION=s1 HOSTTYPE=Server SERVER=esx CONNECTIONTIMEOUT=90",
            "Pause virtual machine \"/v\", using session \"s1\"", "SESSION VMPATH")]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/v HOSTTYPE=Workstation",
            "Pause virtual machine \"/v\", on a Workstation host", "HOSTTYPE VMPATH")]
        [InlineData("amvmwarevm", "pause_vm", "VMPATH=/v",
            "Pause virtual machine \"/v\", using session \"\"", "VMPATH")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f VMPATH=/v SESSION=s1 HOSTTYPE=Server SERVER=esx CONNECTIONTIMEOUT=90",
            "Delete guest file \"f\", using session \"s1\"", "GUESTFILE SESSION")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f VMPATH=/v HOSTTYPE=Workstation",
            "Delete guest file \"f\", on a Workstation host, virtual machine \"/v\"", "GUESTFILE HOSTTYPE VMPATH")]
        [InlineData("amvmwareguest", "delete_file", "GUESTFILE=f",
            "Delete guest file \"f\", using session \"\"", "GUESTFILE")]
        public void SessionThenHostTypeDecidesTheMode(string tag, string id, string pairs, string description, string savedKeys)
        {
            var step = new Step(tag, id, pairs);

            Assert.Equal(description, step.Description);
            Assert.Equal(savedKeys, step.SavedKeys);
        }

        [Theory]
        [InlineData("amvmwarevm", "pause_vm", "Server", true)]
        [InlineData("amvmwarevm", "pause_vm", "VIServer", true)]
        [InlineData("amvmwarevm", "pause_vm", "Workstation", false)]
        [InlineData("amvmwarevm", "connect", "Server", true)]
        [InlineData("amvmwarevm", "connect", "VIServer", true)]
        [InlineData("amvmwarevm", "connect", "Workstation", false)]
        [InlineData("amvmwareguest", "delete_file", "Server", true)]
        [InlineData("amvmwareguest", "delete_file", "VIServer", true)]
        [InlineData("amvmwareguest", "delete_file", "Workstation", false)]
        [InlineData("amvmwareguest", "connect", "Server", true)]
        [InlineData("amvmwareguest", "connect", "VIServer", true)]
        [InlineData("amvmwareguest", "connect", "Workstation", false)]
        public void HostCredentialsAreKeptOnlyForServerHosts(string tag, string id, string hostType, bool kept)
        {
            // The callback stores PASSWORD already encrypted, as the host's editor would.
            var step = new Step(tag, id, "VMPATH=/v SERVER=esx USERNAME=root HOSTTYPE=" + hostType,
                (p, context) => p.Set("PASSWORD", context.Encrypt("pw")));

            // HOSTTYPE itself is saved in every row. Server and VIServer keep SERVER, USERNAME and
            // PASSWORD, while Workstation drops all three.
            Assert.Equal(hostType, step.Saved.GetString("HOSTTYPE"));
            Assert.Equal(kept, step.Saved.Has("SERVER"));
            Assert.Equal(kept, step.Saved.Has("USERNAME"));
            Assert.Equal(kept, step.Saved.Has("PASSWORD"));
        }

        /// <summary>
        /// Each row pairs a password key with a setting under which it is kept. PASSWORD goes with
        /// a Server host, GUESTPASSWORD with a Workstation host on guest steps, and LOGINPASSWORD
        /// with login in a session.
        /// </summary>
        [Theory]
        [InlineData("amvmwarevm", "pause_vm", "PASSWORD", "HOSTTYPE=Server")]
        [InlineData("amvmwarevm", "connect", "PASSWORD", "HOSTTYPE=Server")]
        [InlineData("amvmwareguest", "delete_file", "PASSWORD", "HOSTTYPE=Server")]
        [InlineData("amvmwareguest", "delete_file", "GUESTPASSWORD", "HOSTTYPE=Workstation")]
        [InlineData("amvmwareguest", "connect", "PASSWORD", "HOSTTYPE=Server")]
        [InlineData("amvmwareguest", "connect", "GUESTPASSWORD", "HOSTTYPE=Workstation")]
        [InlineData("amvmwareguest", "login", "LOGINPASSWORD", "SESSION=g1")]
        public void PasswordIsKeptEncryptedWhenNotBlank(string tag, string id, string key, string pairs)
        {
            var encrypted = new Step(tag, id, pairs, (p, context) => p.Set(key, context.Encrypt("pw")));
            // The same password given as a plain pair is expected to be saved encrypted as well.
            var plain = new Step(tag, id, pairs + " " + key + "=pw");
            // A single encrypted space counts as blank, so the key must be absent after the save.
            var blank = new Step(tag, id, pairs, (p, context) => p.Set(key, context.Encrypt(" ")));

            foreach (Step step in new[] { encrypted, plain })
            {
                string saved = step.Saved.GetString(key);
                // The step's own Context is used because its key comes from that action's
                // passphrase.
                Assert.True(step.Context.IsEncrypted(saved));
                Assert.Equal("pw", step.Context.Decrypt(saved));
            }
            Assert.False(blank.Saved.Has(key));
        }
    }
}
