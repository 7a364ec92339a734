/*
 * Wraps a native mask's data as an image that can be uploaded as a GL texture. AlmevikGLImageBase
 * declares the size, byte-count, format and raw-data queries. AlmevikGLImageMask answers each
 * query on every call by passing the handle it took in its constructor to a Module1 function. It
 * reports the R32F format and a requested size equal to the actual size. Dispose releases the
 * handle.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CyraTo
{
    public abstract class AlmevikGLImageBase
    {
        public abstract uint requested_image_width();
        public abstract uint requested_image_height();
        public abstract uint width();
        public abstract uint height();

        public abstract uint bytesCount();
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool isMelissaRGB();
        public abstract AlmevikGLTextureFormat getDataFormat();

        internal abstract unsafe void* getData();

    };


    public class AlmevikGLImageMask : AlmevikGLImageBase, IDisposable
    {
        /// <summary>
        /// Every size, byte-count and data query goes through this handle, so none of them should
        /// be called after Dispose.
        /// </summary>
        public readonly NativeMaskDataHandle _image_data;

        public unsafe AlmevikGLImageMask(AlmevikMaskImage mask)
        {
            // The mask is only read here; the object keeps just the returned data handle.
            _image_data = new NativeMaskDataHandle(AlmevikNative.GetMaskData(mask.NativeMask));
        }

        public override uint requested_image_width()
        {
            // The requested size mirrors the size reported by the native data.
            return this.width();
        }

        public override uint requested_image_height()
        {
            return this.height();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isMelissaRGB()
        {
            return true;
        }
        public override unsafe uint width()
        {
            return (uint)Module1.pcm(this._image_data.op_MemberSelection());
        }
        public override unsafe uint height()
        {
            return (uint)Module1.pcl(this._image_data.op_MemberSelection());
        }
        public override unsafe uint bytesCount()
        {
            return (uint)Module1.pck(this._image_data.op_MemberSelection());
        }
        public override AlmevikGLTextureFormat getDataFormat()
        {
            // The format is fixed at one 32-bit float channel whatever the mask holds.
            return AlmevikGLTextureFormat.R32F;
        }
        internal override unsafe void* getData()
        {
            // The raw pointer comes through the handle and stays tied to it.
            return Module1.pcn(this._image_data.op_MemberSelection());
        }

        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only Dispose() passes true; a false call releases nothing.
            if (disposing)
            {
                _image_data.Dispose();
            }
        }

    }
}
