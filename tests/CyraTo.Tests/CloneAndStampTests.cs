/*
 * Checks that the clone-and-stamp controller accepts only the Brush and Erase modes, keeping Erase
 * when EraseDodgeNBurn is asked for. It also checks that Reset returns the mode to Brush and that
 * Dispose closes the handle, reading the native controller through the private _controller field.
 */
using System.Reflection;
using CyraTo;
using Xunit;

namespace CyraTo.Tests
{
    public class CloneAndStampTests
    {
        [Fact]
        public unsafe void ControllerTakesBrushAndEraseOnlyAndResets()
        {
            AlmevikCloneAndStampController controller = new AlmevikCloneAndStampController(new ResultFactory(), null);
            // The field is found by name through reflection, so renaming _controller makes
            // GetField return null and this line throw.
            NativeCloneAndStampHandle handle = (NativeCloneAndStampHandle)typeof(AlmevikCloneAndStampController).GetField("_controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
            almevik.BaseBrushController* native = (almevik.BaseBrushController*)handle.op_MemberSelection();

            controller.SetBrushMode(BrushModeEnum.Erase);
            Assert.Equal(almevik.BrushMode.Erase, Module1.uop(native));
            controller.SetBrushMode(BrushModeEnum.EraseDodgeNBurn);
            Assert.Equal(almevik.BrushMode.Erase, Module1.uop(native));
            controller.Reset();
            Assert.Equal(almevik.BrushMode.Brush, Module1.uop(native));
            controller.CancelPreview();

            controller.Dispose();
            Assert.True(handle.IsClosed);
        }
    }
}
