/*
 * Declares the library's public contracts: the image reader, the image, layer, mask and
 * common-image views, and the result types the caller supplies. Reader calls hand back results
 * made by the caller's IResultFactory and filled through SetResult, so the concrete result class
 * is the caller's choice.
 */
using System.Runtime.InteropServices;

namespace CyraTo
{
    public interface IImageReader
    {
        IResult<AlmevikImageLoadResult> OpenImage(string fileName, IntSize sizeResult, long id);
        IResult<AlmevikImageLoadResult> OpenImage(string fileName, long id);
        /// <summary>
        /// The returned result holds the reader itself, as the reader tests check with Assert.Same.
        /// </summary>
        IResult<IImageReader> CancelLoad(long id);
        IResult<IImageReader> CancelAllTasks();
    }

    public interface IAlmevikImage
    {
        AlmevikImageLoadStateEnum GetLoadState();
        int GetWidth();
        int GetHeight();
    }

    public interface IAlmevikBaseLayer
    {
        uint GetId();
        void RemoveMask();
        /// <summary>
        /// U1 marshals the bool as a single byte wherever the call crosses to native code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsEnabled();
        void SetEnabled([MarshalAs(UnmanagedType.U1)] bool flag);
        uint GetLevel();
        float GetOpacity();
        void SetOpacity(float opacity);
        float GetEffectAmount();
        void SetEffectAmount(float amount);
        AlmevikBlendMode GetBlendMode();
        void SetBlendMode(AlmevikBlendMode blendMode);
    }

    public interface IAlmevikMaskImage
    {
        /// <summary>
        /// Width times height, for example 12 for a 4 by 3 mask.
        /// </summary>
        uint GetArea();
        /// <summary>
        /// Counted in whole megabytes: 48 bytes give 0, and 1024 × 512 × 4 = 2,097,152 bytes give
        /// 2.
        /// </summary>
        int GetSizeInMBytes();
        void SetFilled();
        void SetEmpty();
        void SetFillWith(float value);
        void Invert();
        void UnionWithMask(IAlmevikMaskImage mask);
        /// <summary>
        /// Counts zero-valued pixels. A 0.5 fill that is inverted stays nonzero, so it counts 0.
        /// </summary>
        int ZeroPixelsCount();
    }

    /// <summary>
    /// What an image shows to the texture layer: its sizes, bytes and pixel format.
    /// </summary>
    public interface ICommonImage
    {
        int GetWidth();
        int GetHeight();
        uint RequestedImageWidth();
        uint RequestedImageHeight();
        uint GetBytesCount();
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsMelissaRGB();
        AlmevikGLTextureFormat GetDataFormat();
    }

    /// <summary>
    /// Handed in by the library's caller, with the factory that makes it.
    /// </summary>
    public interface IResult<T>
    {
        IResult<T> SetResult(T result);
    }

    public interface IResultFactory
    {
        IResult<T> CreateResult<T>();
    }

    public interface IConvertImageHelper
    {
    }

    public delegate void ImageInpaintProgressDelegate(double progress);

    public class TemperatureTintData
    {
    }

    public class StateEffectWrapper
    {
    }

    public class AlmevikImageLoadResult
    {
        public IAlmevikImage Image;
    }
}
