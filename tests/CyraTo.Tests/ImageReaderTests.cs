/*
 * Exercises the image reader end to end: loading a file with its state and size, scaling to a
 * requested size, and failing on a non-image or absent file. It also covers cancelling tasks by id
 * or all at once, and writing geometry values into engine structs.
 */
using System.IO;
using CyraTo;
using Xunit;

namespace CyraTo.Tests
{
    public class ImageReaderTests
    {
        [Fact]
        public void OpensImageWithItsStateAndSize()
        {
            string path = Caller.WritePpm(4, 2);
            using (AlmevikImageReader reader = Caller.Reader())
            {
                AlmevikImage image = Caller.Image(reader.OpenImage(path, 1));
                Assert.Equal(AlmevikImageLoadStateEnum.Loaded, image.GetLoadState());
                Assert.Equal(4, image.GetWidth());
                Assert.Equal(2, image.GetHeight());
                image.Dispose();
            }
        }

        [Fact]
        public void RequestedSizeScalesImageDownKeepingAspect()
        {
            string path = Caller.WritePpm(8, 4);
            using (AlmevikImageReader reader = Caller.Reader())
            {
                // Fitting 8 by 4 into 2 by 2 keeps the 2:1 aspect, so the width limit wins and the
                // result is 2 by 1. The second call's 16 by 16 box is larger than the image, so
                // the image keeps its own 8 by 4 and is not enlarged.
                AlmevikImage image = Caller.Image(reader.OpenImage(path, new IntSize(2, 2), 1));
                AlmevikImage whole = Caller.Image(reader.OpenImage(path, new IntSize(16, 16), 2));
                Assert.Equal(new[] { 2, 1 }, new[] { image.GetWidth(), image.GetHeight() });
                Assert.Equal(new[] { 8, 4 }, new[] { whole.GetWidth(), whole.GetHeight() });
                image.Dispose();
                whole.Dispose();
            }
        }

        [Fact]
        public void FileThatIsNoImageFails()
        {
            // GetTempFileName creates an empty file, so the text written next is its whole
            // content.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "not an image");
            using (AlmevikImageReader reader = Caller.Reader())
            {
                AlmevikImage image = Caller.Image(reader.OpenImage(path, 1));
                // A path that does not exist reports Failed through the load state instead of
                // throwing.
                AlmevikImage missing = Caller.Image(reader.OpenImage(path + ".missing", 2));
                Assert.Equal(AlmevikImageLoadStateEnum.Failed, image.GetLoadState());
                Assert.Equal(0, image.GetWidth());
                Assert.Equal(AlmevikImageLoadStateEnum.Failed, missing.GetLoadState());
                image.Dispose();
                missing.Dispose();
            }
        }

        [Fact]
        public void CancelLoadAndCancelAllTasksCancelWaitingTasks()
        {
            string path = Caller.WritePpm(2, 2);
            using (AlmevikImageReader reader = Caller.Reader())
            {
                AlmevikImage first = Caller.Image(reader.OpenImage(path, 1));
                AlmevikImage second = Caller.Image(reader.OpenImage(path, 2));
                // Only task 1 is cancelled; task 2, on the same file, is expected to be Loaded by
                // the time its state is read.
                IResult<IImageReader> result = reader.CancelLoad(1);

                Assert.Same(reader, ((Result<IImageReader>)result).Value);
                Assert.Equal(AlmevikImageLoadStateEnum.Cancelled, first.GetLoadState());
                Assert.Equal(AlmevikImageLoadStateEnum.Loaded, second.GetLoadState());
                // Cancelling a task that has already loaded leaves it Loaded.
                reader.CancelLoad(2);
                Assert.Equal(AlmevikImageLoadStateEnum.Loaded, second.GetLoadState());

                AlmevikImage third = Caller.Image(reader.OpenImage(path, 3));
                AlmevikImage fourth = Caller.Image(reader.OpenImage(path, 4));
                // This cancels every task still waiting, here 3 and 4, without naming their ids.
                reader.CancelAllTasks();
                Assert.Equal(AlmevikImageLoadStateEnum.Cancelled, third.GetLoadState());
                Assert.Equal(AlmevikImageLoadStateEnum.Cancelled, fourth.GetLoadState());
                foreach (AlmevikImage image in new[] { first, second, third, fourth })
                {
                    image.Dispose();
                }
            }
        }

        [Fact]
        public unsafe void GeometryIsWrittenIntoEngineMemory()
        {
            // One 4-int buffer serves every check: each write starts at element 0 and overwrites
            // what the previous write left.
            int* ints = stackalloc int[4];
            // Negative coordinates pass through unchanged.
            new IntPoint(3, -4).AsAlmevikPoint((almevik.NativePoint*)ints);
            Assert.Equal(new[] { 3, -4 }, new[] { ints[0], ints[1] });
            new IntSize(5, 6).AsAlmevikSize((almevik.NativeSize*)ints);
            Assert.Equal(new[] { 5, 6 }, new[] { ints[0], ints[1] });
            new IntRect(1, 2, 7, 8).AsAlmevikRect((almevik.NativeRect*)ints);
            Assert.Equal(new[] { 1, 2, 7, 8 }, new[] { ints[0], ints[1], ints[2], ints[3] });
            float* floats = stackalloc float[2];
            new FloatPoint(1.5f, -2.25f).AsAlmevikPoint((almevik.NativePointF*)floats);
            Assert.Equal(new[] { 1.5f, -2.25f }, new[] { floats[0], floats[1] });
        }
    }
}
