/*
 * Checks a mask's sizes, area, bytes and megabytes, its fills, inversion and union. It also checks
 * a brush controller working on its mask, including a mask disposed while its controller and
 * texture still use it.
 */
using CyraTo;
using Xunit;

namespace CyraTo.Tests
{
    public class MaskTests
    {
        [Fact]
        public void MaskMeasuresAndFills()
        {
            AlmevikMaskImage mask = new AlmevikMaskImage(4, 3);
            Assert.Equal(new[] { 4, 3 }, new[] { mask.GetWidth(), mask.GetHeight() });
            Assert.Equal(new[] { 4u, 3u }, new[] { mask.RequestedImageWidth(), mask.RequestedImageHeight() });
            Assert.Equal(12u, mask.GetArea());
            // At four bytes per pixel, 12 pixels give 48 bytes, which is 0 whole megabytes.
            Assert.Equal(48u, mask.GetBytesCount());
            Assert.Equal(0, mask.GetSizeInMBytes());
            // A new mask starts empty, so all 12 pixels count as zero.
            Assert.Equal(12, mask.ZeroPixelsCount());

            mask.SetFilled();
            Assert.Equal(0, mask.ZeroPixelsCount());
            mask.Invert();
            Assert.Equal(12, mask.ZeroPixelsCount());
            // 0.5 inverted is still 0.5, so after the next Invert no pixel is zero.
            mask.SetFillWith(0.5f);
            mask.Invert();
            Assert.Equal(0, mask.ZeroPixelsCount());
            mask.SetEmpty();
            Assert.Equal(12, mask.ZeroPixelsCount());
            mask.Dispose();

            AlmevikMaskImage large = new AlmevikMaskImage(1024, 512);
            // 1024 × 512 pixels × 4 bytes = 2,097,152 bytes, which is 2 megabytes.
            Assert.Equal(2, large.GetSizeInMBytes());
            large.Dispose();
        }

        [Fact]
        public void UnionKeepsTheLargerValueOfEachPixel()
        {
            AlmevikMaskImage mask = new AlmevikMaskImage(2, 2);
            AlmevikMaskImage other = new AlmevikMaskImage(2, 2);
            other.SetFilled();

            mask.UnionWithMask(other);
            Assert.Equal(0, mask.ZeroPixelsCount());
            other.SetEmpty();
            // Uniting with an empty mask keeps each pixel's larger value, so the filled pixels
            // stay filled.
            mask.UnionWithMask(other);
            Assert.Equal(0, mask.ZeroPixelsCount());
            mask.Dispose();
            other.Dispose();
        }

        [Fact]
        public void BrushControllerWorksOnItsMask()
        {
            AlmevikMaskImage mask = new AlmevikMaskImage(3, 3);
            using (AlmevikBrushController brush = new AlmevikBrushController(mask))
            {
                brush.SetFill();
                Assert.Equal(0, mask.ZeroPixelsCount());
                // Applying density and feather to a full mask leaves no pixel at zero.
                brush.ForceDensityFeatherApplying();
                Assert.Equal(0, mask.ZeroPixelsCount());
                brush.Invert();
                Assert.Equal(9, mask.ZeroPixelsCount());
                brush.Invert();
                // Two inversions restore the full mask, and Clear then zeroes all 9 pixels.
                brush.Clear();
                Assert.Equal(9, mask.ZeroPixelsCount());
            }
            mask.Dispose();
        }

        [Fact]
        public void BrushModeIsSetAndReadBack()
        {
            AlmevikMaskImage mask = new AlmevikMaskImage(1, 1);
            using (AlmevikBrushController brush = new AlmevikBrushController(mask))
            {
                Assert.Equal(BrushModeEnum.Brush, brush.GetBrushMode());
                brush.SetBrushMode(BrushModeEnum.EraseDodgeNBurn);
                Assert.Equal(BrushModeEnum.EraseDodgeNBurn, brush.GetBrushMode());
                brush.SetBrushMode(BrushModeEnum.Erase);
                // 7 lies outside BrushModeEnum, so the mode set before it, Erase, is kept.
                brush.SetBrushMode((BrushModeEnum)7);
                Assert.Equal(BrushModeEnum.Erase, brush.GetBrushMode());
            }
            mask.Dispose();
        }

        [Fact]
        public void MaskOutlivesItsBrushControllerWhicheverIsDisposedFirst()
        {
            AlmevikMaskImage mask = new AlmevikMaskImage(2, 2);
            AlmevikBrushController brush = new AlmevikBrushController(mask);
            using (AlmevikGLImageMask texture = new AlmevikGLImageMask(mask))
            {
                // The mask wrapper is disposed first, yet the brush still fills it, and the
                // texture reads the data after the brush is gone too.
                mask.Dispose();
                brush.SetFill();
                brush.Dispose();
                // 2 by 2 pixels at 4 bytes each give 16 bytes.
                Assert.Equal(16u, texture.bytesCount());
                unsafe
                {
                    // Index 3 is the last of the four float pixels, and the fill set it to 1.
                    Assert.Equal(1f, ((float*)texture.getData())[3]);
                }
            }
        }
    }
}
