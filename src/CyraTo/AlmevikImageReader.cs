/*
 * Wraps a native image loader that is shared by all calls and obtained through GetImageLoader.
 * Every OpenImage overload ends in the five-argument one. That method passes the file name, target
 * size, flags and task id to the loader. It wraps the returned handle in an AlmevikImage that
 * shares this reader's factory and helper. CancelLoad and CancelAllTasks forward to the same
 * loader and return the reader itself.
 */
using System;

namespace CyraTo
{
    public partial class AlmevikImageReader : IImageReader, IDisposable
    {
        #region Закрытые данные

        private IResultFactory _factory;

        private IConvertImageHelper _helper;

        #endregion

        public AlmevikImageReader(IResultFactory factory, IConvertImageHelper helper)
        {
            _factory = factory;
            _helper = helper;
        }

        /// <summary>
        /// Uses the default flags NEW_RAW_READ | APPLY_RAW_DEVELOP and an empty last argument.
        /// </summary>
        public virtual IResult<AlmevikImageLoadResult> OpenImage(string fileName, IntSize sizeResult, long id)
        {
            return OpenImage(fileName, sizeResult, ImageOpenFlagWrapper.NEW_RAW_READ | ImageOpenFlagWrapper.APPLY_RAW_DEVELOP, id, "");
        }

        /// <summary>
        /// Goes through the three-argument overload, so the size passed on is IntSize.Empty.
        /// </summary>
        public virtual IResult<AlmevikImageLoadResult> OpenImage(string fileName, long id)
        {
            return OpenImage(fileName, ImageOpenFlagWrapper.NEW_RAW_READ | ImageOpenFlagWrapper.APPLY_RAW_DEVELOP, id);
        }

        public IResult<AlmevikImageLoadResult> OpenImage(string fileName, ImageOpenFlagWrapper flags, long id)
        {
            return OpenImage(fileName, IntSize.Empty, flags, id, "");
        }

        /// <summary>
        /// Queues the opening of the file as loader task id: the image loads when it is first asked
        /// for its state, size or data, unless CancelLoad or CancelAllTasks comes first. An empty
        /// size keeps the file's size. The last argument is not read here.
        /// </summary>
        public unsafe IResult<AlmevikImageLoadResult> OpenImage(string fileName, IntSize sizeResult, ImageOpenFlagWrapper flags, long id, string extra)
        {
            // Stack storage whose address AsAlmevikSize uses for the conversion. It lasts only
            // until this method returns.
            almevik.NativeSize size;
            // The id is cast to int. In an unchecked context, values outside int range wrap; for
            // example, 4294967301 becomes 5.
            NativeImageHandle image = new NativeImageHandle(AlmevikNative.OpenImage(AlmevikNative.GetImageLoader(), fileName, sizeResult.AsAlmevikSize(&size), flags, (int)id));
            AlmevikImageLoadResult result = new AlmevikImageLoadResult();
            result.Image = new AlmevikImage(image, _factory, _helper);
            return _factory.CreateResult<AlmevikImageLoadResult>().SetResult(result);
        }

        public virtual unsafe IResult<IImageReader> CancelLoad(long id)
        {
            // The same int cast as in OpenImage, so a task is found by the narrowed id.
            AlmevikNative.CancelTask(AlmevikNative.GetImageLoader(), (int)id);
            return _factory.CreateResult<IImageReader>().SetResult(this);
        }

        public virtual unsafe IResult<IImageReader> CancelAllTasks()
        {
            AlmevikNative.CancelAllTasks(AlmevikNative.GetImageLoader());
            return _factory.CreateResult<IImageReader>().SetResult(this);
        }

        /// <summary>
        /// Only drops the managed references. No native handle or loader state is released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _factory = null;
                _helper = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
