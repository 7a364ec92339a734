/*
 * Exposes the native image data of an AlmevikImage through the AlmevikGLImageBase overrides,
 * reading the native data on each width, height, byte-count or data call. The native handle is
 * obtained once in the constructor and released only through Dispose(true). The requested size is
 * stored separately from the native dimensions.
 */
using System;
using System.Runtime.InteropServices;

namespace CyraTo
{
    public unsafe class AlmevikGLImage : AlmevikGLImageBase, IDisposable
    {
        public readonly NativeFxHandle _image_data;
        /// <summary>
        /// Stays zero until set_requested_size is called, whatever the native dimensions are.
        /// </summary>
        private uint requested_w;
        private uint requested_h;

        public AlmevikGLImage(AlmevikImage image)
        {
            _image_data = new NativeFxHandle(AlmevikNative.GetImageData(image.NativeImage));
        }

        public void set_requested_size(uint w, uint h)
        {
            requested_w = w;
            requested_h = h;
        }

        public override uint requested_image_width() => requested_w;
        public override uint requested_image_height() => requested_h;

        public override uint width() => Module1.pci(_image_data.op_MemberSelection());
        public override uint height() => Module1.pch(_image_data.op_MemberSelection());
        public override uint bytesCount() => Module1.pcg(_image_data.op_MemberSelection());
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isMelissaRGB() => true;

        /// <summary>
        /// Reported format is fixed, whatever the source image holds.
        /// </summary>
        public override AlmevikGLTextureFormat getDataFormat() => AlmevikGLTextureFormat.RGB32F;
        internal override void* getData() => Module1.pcj(_image_data.op_MemberSelection());

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false, nothing is released here.
            if (disposing)
            {
                _image_data.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
