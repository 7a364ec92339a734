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

        public virtual IResult<AlmevikImageLoadResult> OpenImage(string fileName, IntSize sizeResult, long id)
        {
            // Camera raw files are read with the new raw reader and developed while loading; the
            // overload without a size uses the same flags.
            return OpenImage(fileName, sizeResult, ImageOpenFlagWrapper.NEW_RAW_READ | ImageOpenFlagWrapper.APPLY_RAW_DEVELOP, id, "");
        }

        public virtual IResult<AlmevikImageLoadResult> OpenImage(string fileName, long id)
        {
            return OpenImage(fileName, ImageOpenFlagWrapper.NEW_RAW_READ | ImageOpenFlagWrapper.APPLY_RAW_DEVELOP, id);
        }

        public virtual unsafe IResult<IImageReader> CancelLoad(long id)
        {
            AlmevikNative.CancelTask(AlmevikNative.GetImageLoader(), (int)id);
            // Wraps this reader in a factory result so callers can chain further calls.
            return _factory.CreateResult<IImageReader>().SetResult(this);
        }

        public virtual unsafe IResult<IImageReader> CancelAllTasks()
        {
            AlmevikNative.CancelAllTasks(AlmevikNative.GetImageLoader());
            return _factory.CreateResult<IImageReader>().SetResult(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only references are dropped here; the native loader is fetched on each call and
                // never released.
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
