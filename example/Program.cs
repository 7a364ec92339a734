/*
 * Opens the single image named on the command line and prints its load state and size. Only when
 * the image loaded does it go on: it shows a layer's settings, fills and inverts a mask through a
 * brush controller, and prints a GL texture's byte count. Exit code 2 means a wrong argument
 * count, 1 an image that did not load, and 0 success.
 */
using System;
using CyraTo;

namespace CyraTo.Example
{
    /// <summary>
    /// The caller's part of the library, as an application's would be: results that keep what
    /// they are given.
    /// </summary>
    class Result<T> : IResult<T>
    {
        /// <summary>
        /// Holds whatever SetResult last received, and Program reads results back through it.
        /// </summary>
        public T Value;

        public IResult<T> SetResult(T result)
        {
            Value = result;
            // Returning this lets the library hand the same object back as the call's result.
            return this;
        }
    }

    class ResultFactory : IResultFactory
    {
        public IResult<T> CreateResult<T>()
        {
            return new Result<T>();
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: CyraTo.Example.exe IMAGE.ppm");
                return 2;
            }
            using (AlmevikImageReader reader = new AlmevikImageReader(new ResultFactory(), null))
            {
                // The trailing 1 is the task id. The cast holds only because the reader was given
                // this file's ResultFactory, so every result it makes is a Result<T>.
                Result<AlmevikImageLoadResult> result = (Result<AlmevikImageLoadResult>)reader.OpenImage(args[0], 1);
                AlmevikImage image = (AlmevikImage)result.Value.Image;
                Console.WriteLine("{0}: {1}, {2}x{3}", args[0], image.GetLoadState(), image.GetWidth(), image.GetHeight());
                if (image.GetLoadState() != AlmevikImageLoadStateEnum.Loaded)
                {
                    // The reader is still released by the enclosing using block on this early
                    // return.
                    image.Dispose();
                    return 1;
                }

                using (AlmevikImageLayer layer = new AlmevikImageLayer(1))
                {
                    layer.SetOpacity(0.5f);
                    layer.SetBlendMode(AlmevikBlendMode.Multiply);
                    Console.WriteLine("layer {0}: opacity {1}, blend mode {2}", layer.GetId(), layer.GetOpacity(), layer.GetBlendMode());
                }

                AlmevikMaskImage mask = new AlmevikMaskImage(image.GetWidth(), image.GetHeight());
                using (AlmevikBrushController brush = new AlmevikBrushController(mask))
                {
                    brush.SetFill();
                    Console.WriteLine("mask filled: {0} zero pixels", mask.ZeroPixelsCount());
                    // After the fill no pixel is zero, so the count is 0; inverting turns all
                    // width × height pixels to zero.
                    brush.Invert();
                    Console.WriteLine("mask inverted: {0} zero pixels", mask.ZeroPixelsCount());
                }
                mask.Dispose();

                using (AlmevikGLImage texture = new AlmevikGLImage(image))
                {
                    Console.WriteLine("GL image: {0} bytes", texture.bytesCount());
                }
                image.Dispose();
            }
            return 0;
        }
    }
}
