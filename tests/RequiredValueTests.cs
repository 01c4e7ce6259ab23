/*
 * Checks the binders' required getters and timeout getters, with one loaded key at a time. Loaded
 * builds an AmlParam that holds just that key, creates the binder and loads it against the shared
 * Context. The theory reaches Loaded through reflection because each case names its binder as a
 * Type. A value of "x" must come back unchanged, a blank value must raise
 * MissingRequiredParameterException naming the key, and timeouts must parse as whole numbers.
 */
using System;
using System.Reflection;
using AutoMate.Plugins.VmWare.Actions;
using AutoMate.Plugins.VmWare.Binders;
using AutoMate.Plugins.VmWare.Binders.GuestOperations;
using Xunit;

namespace AutoMate.Plugins.VmWare.Tests
{
    /// <summary>
    /// The run-time getters: the value back, or the missing key named.
    /// </summary>
    public class RequiredValueTests
    {
        /// <summary>
        /// One context, built on a VMOpsAction, is shared by every case, guest binders included.
        /// </summary>
        private static readonly IContext Context = new Context(new VMOpsAction());

        /// <summary>
        /// Only the given key is set, so every other key the binder reads is absent; the new()
        /// constraint lets the helper construct any binder type a case names.
        /// </summary>
        private static T Loaded<T>(string key, string value) where T : GenericBinder, new()
        {
            var p = new AmlParam();
            p.Set(key, value);
            var binder = new T();
            binder.Load(p, Context);
            return binder;
        }

        [Theory]
        [InlineData(typeof(PauseBinder), "RVmPath", "VMPATH")]
        [InlineData(typeof(CloneBinder), "RDestVmPath", "DESTVMPATH")]
        [InlineData(typeof(CreateSnapshotBinder), "RSnapshotName", "SNAPNAME")]
        [InlineData(typeof(CreateSnapshotBinder), "RSnapshotDescription", "SNAPDESC")]
        [InlineData(typeof(DeleteSnapshotBinder), "RSnapshotName", "SNAPNAME")]
        [InlineData(typeof(ListRegisteredBinder), "RResultDataset", "RESULTDATASET")]
        [InlineData(typeof(ListSnapshotsBinder), "RResultDataset", "RESULTDATASET")]
        [InlineData(typeof(CopyFileBinder), "RGuestFile", "GUESTFILE")]
        [InlineData(typeof(CopyFileBinder), "RHostFile", "HOSTFILE")]
        [InlineData(typeof(DeleteFileBinder), "RGuestFile", "GUESTFILE")]
        [InlineData(typeof(RenameFileBinder), "RNewName", "NEWNAME")]
        [InlineData(typeof(DoesFileExistBinder), "RGuestFile", "GUESTFILE")]
        [InlineData(typeof(DoesFileExistBinder), "RResultVariable", "RESULTVARIABLE")]
        [InlineData(typeof(GetFileInfoBinder), "RGuestFile", "GUESTFILE")]
        [InlineData(typeof(GetFileInfoBinder), "RResultDataset", "RESULTDATASET")]
        [InlineData(typeof(CreateTempFileBinder), "RResultVariable", "RESULTVARIABLE")]
        [InlineData(typeof(CreateDirBinder), "RGuestDirectory", "GUESTDIR")]
        [InlineData(typeof(DoesDirExistBinder), "RGuestDirectory", "GUESTDIR")]
        [InlineData(typeof(DoesDirExistBinder), "RResultVariable", "RESULTVARIABLE")]
        [InlineData(typeof(ListDirBinder), "RGuestDirectory", "GUESTDIR")]
        [InlineData(typeof(ListDirBinder), "RResultDataset", "RESULTDATASET")]
        [InlineData(typeof(ListProcsBinder), "RResultDataset", "RESULTDATASET")]
        [InlineData(typeof(KillProcBinder), "RProcessId", "PROCESSID")]
        [InlineData(typeof(RunProgramBinder), "RProgramName", "PROGRAMNAME")]
        [InlineData(typeof(RunScriptBinder), "RScript", "SCRIPT")]
        [InlineData(typeof(RunScriptBinder), "RInterpreter", "INTERPRETER")]
        [InlineData(typeof(CaptureScreenBinder), "RImage", "IMAGE")]
        [InlineData(typeof(OpenUrlBinder), "RUrl", "URL")]
        [InlineData(typeof(GetEnvVarBinder), "RName", "NAME")]
        [InlineData(typeof(GetEnvVarBinder), "RResultVariable", "RESULTVARIABLE")]
        [InlineData(typeof(SetEnvVarBinder), "RName", "NAME")]
        [InlineData(typeof(SetEnvVarBinder), "RValue", "VALUE")]
        [InlineData(typeof(LoginBinder), "RLoginUsername", "LOGINUSERNAME")]
        public void GetterGivesTheValueOrNamesTheMissingKey(Type binderType, string getter, string key)
        {
            PropertyInfo property = binderType.GetProperty(getter);
            // A Type held in a variable can't be a generic argument, so MakeGenericMethod closes
            // Loaded over it; NonPublic and Static are needed to find the private static helper.
            MethodInfo loaded = typeof(RequiredValueTests).GetMethod(nameof(Loaded), BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(binderType);

            // Example: PauseBinder loaded with VMPATH=x must give "x" from RVmPath.
            Assert.Equal("x", property.GetValue(loaded.Invoke(null, new object[] { key, "x" })));
            // A single space counts as missing here. Reflection wraps an exception thrown by the
            // invoked code in TargetInvocationException, so the real type and message are checked
            // on InnerException.
            var missing = Assert.Throws<TargetInvocationException>(() => property.GetValue(loaded.Invoke(null, new object[] { key, " " })));
            Assert.IsType<MissingRequiredParameterException>(missing.InnerException);
            // The message names the stored key, such as "VMPATH", not the getter name.
            Assert.Contains(key, missing.InnerException.Message);
        }

        [Fact]
        public void TimeoutsAreReadAsWholeNumbers()
        {
            // "45" under TIMEOUT reads back as the integer 45.
            Assert.Equal(45, Loaded<PauseBinder>("TIMEOUT", "45").RTimeout);
            Assert.Equal(30, Loaded<PauseBinder>("OPENVMTIMEOUT", "30").ROpenVMTimeout);
            // Loaded is called directly here, not through reflection, so the FormatException
            // arrives unwrapped and its message must name TIMEOUT.
            var notANumber = Assert.Throws<FormatException>(() => Loaded<PauseBinder>("TIMEOUT", "soon").RTimeout);
            Assert.Contains("TIMEOUT", notANumber.Message);
        }
    }
}
