using System.IO;
using CyraTo;

namespace CyraTo.Tests
{
    /// <summary>
    /// The caller's part, as an application's would be: results that keep what they are given.
    /// </summary>
    public class Result<T> : IResult<T>
    {
        public T Value;

        public IResult<T> SetResult(T result)
        {
            Value = result;
            return this;
        }
    }

    public class ResultFactory : IResultFactory
    {
        public IResult<T> CreateResult<T>()
        {
            return new Result<T>();
        }
    }

    public static class Caller
    {
        public static AlmevikImageReader Reader()
        {
            return new AlmevikImageReader(new ResultFactory(), null);
        }

        public static AlmevikImage Image(IResult<AlmevikImageLoadResult> result)
        {
            return (AlmevikImage)((Result<AlmevikImageLoadResult>)result).Value.Image;
        }

        /// <summary>
        /// Writes a binary colour Netpbm image whose pixel i has the values 10 i, 10 i + 1 and 10 i + 2.
        /// </summary>
        public static string WritePpm(int width, int height)
        {
            string path = Path.GetTempFileName();
            using (FileStream file = File.Create(path))
            {
                byte[] header = System.Text.Encoding.ASCII.GetBytes("P6\n# test\n" + width + " " + height + "\n255\n");
                file.Write(header, 0, header.Length);
                for (int i = 0; i < width * height; i++)
                {
                    file.Write(new[] { (byte)(10 * i), (byte)(10 * i + 1), (byte)(10 * i + 2) }, 0, 3);
                }
            }
            return path;
        }
    }
}
