/*
 * Checks that the GL texture wrappers expose pixel data, sizes and formats as float buffers. A PPM
 * image goes through the image reader into an AlmevikGLImage, and a filled mask goes into an
 * AlmevikGLImageMask. The source image is disposed before its texture is read, while the mask is
 * disposed only after its texture.
 */
using CyraTo;
using Xunit;

namespace CyraTo.Tests
{
    public class TextureTests
    {
        [Fact]
        public unsafe void GLImageHandsOnTheOpenedImagesPixels()
        {
            string path = Caller.WritePpm(3, 2);
            using (AlmevikImageReader reader = Caller.Reader())
            {
                AlmevikImage image = Caller.Image(reader.OpenImage(path, 1));
                using (AlmevikGLImage texture = new AlmevikGLImage(image))
                {
                    // The source image is released before any texture query, so the assertions
                    // below only pass if the texture's data stays readable on its own.
                    image.Dispose();
                    // The requested size is kept apart from the real size: width and height stay 3
                    // by 2 after this call.
                    texture.set_requested_size(30, 20);

                    // 72 bytes is 3 × 2 pixels × 3 channels × 4 bytes per float.
                    Assert.Equal(new[] { 3u, 2u, 72u }, new[] { texture.width(), texture.height(), texture.bytesCount() });
                    Assert.Equal(new[] { 30u, 20u }, new[] { texture.requested_image_width(), texture.requested_image_height() });
                    Assert.Equal(AlmevikGLTextureFormat.RGB32F, texture.getDataFormat());
                    float* data = (float*)texture.getData();
                    // Indices 3 to 5 are the RGB floats of the second pixel in the first row,
                    // given as byte values scaled by 1/255.
                    Assert.Equal(new[] { 10f / 255, 11f / 255, 12f / 255 }, new[] { data[3], data[4], data[5] });
                }
            }
        }

        [Fact]
        public unsafe void GLImageMaskHandsOnTheMasksValues()
        {
            AlmevikMaskImage mask = new AlmevikMaskImage(2, 3);
            mask.SetFilled();
            using (AlmevikGLImageMask texture = new AlmevikGLImageMask(mask))
            {
                // 24 bytes is 2 × 3 pixels × one 4-byte float channel.
                Assert.Equal(new[] { 2u, 3u, 24u }, new[] { texture.width(), texture.height(), texture.bytesCount() });
                Assert.Equal(AlmevikGLTextureFormat.R32F, texture.getDataFormat());
                float* data = (float*)texture.getData();
                for (int i = 0; i < 6; i++)
                {
                    // A filled mask reads as 1.0 in every one of the six cells.
                    Assert.Equal(1f, data[i]);
                }
            }
            mask.Dispose();
        }
    }
}
