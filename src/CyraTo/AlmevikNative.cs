/*
 * Declares the entry points of the native almevik library that the wrappers call: getting the
 * image loader, queuing and cancelling image loads, reading image data, and creating layers,
 * masks, brush settings and controllers. Every entry uses the cdecl convention and skips the
 * runtime's security stack walk on each call. Objects cross as raw pointers to the opaque almevik
 * and std structs, and the file name is converted to a null-terminated ANSI string.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace CyraTo
{
    /// <summary>
    /// Calls into the native engine that make its objects: each returns a new box whose handle
    /// releases it.
    /// </summary>
    internal static class AlmevikNative
    {
        /// <summary>
        /// The loader comes back as a bare pointer rather than a handle box, and it is the object
        /// that OpenImage, CancelTask and CancelAllTasks act on.
        /// </summary>
        [DllImport("almevik", EntryPoint = "GetImageLoader", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe almevik.ImageLoader* GetImageLoader();

        /// <summary>
        /// Queues the opening of the file as task id; an empty size keeps the file's size.
        /// </summary>
        [DllImport("almevik", EntryPoint = "OpenImage", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.LjHandle* OpenImage(almevik.ImageLoader* loader, [MarshalAs(UnmanagedType.LPStr)] string fileName, almevik.NativeSize* size, ImageOpenFlagWrapper flags, int id);

        /// <summary>
        /// The id is the one given to OpenImage. In the reader tests, cancelling a task that has
        /// already loaded leaves it in the Loaded state.
        /// </summary>
        [DllImport("almevik", EntryPoint = "CancelTask", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void CancelTask(almevik.ImageLoader* loader, int id);

        [DllImport("almevik", EntryPoint = "CancelAllTasks", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void CancelAllTasks(almevik.ImageLoader* loader);

        /// <summary>
        /// The image's pixels as 32-bit float RGB, shared with the image.
        /// </summary>
        [DllImport("almevik", EntryPoint = "GetImageData", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe almevik.FxHandle* GetImageData(almevik.Image* image);

        [DllImport("almevik", EntryPoint = "CreateImageLayer", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.LwHandle* CreateImageLayer();

        /// <summary>
        /// A mask made through AlmevikMaskImage(4, 3) starts with every pixel zero and takes 4
        /// bytes per pixel, 48 in all.
        /// </summary>
        [DllImport("almevik", EntryPoint = "CreateMaskImage", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.LnHandle* CreateMaskImage(int width, int height);

        /// <summary>
        /// The mask's data for the texture layer, shared with the mask.
        /// </summary>
        [DllImport("almevik", EntryPoint = "GetMaskData", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.AskHandle* GetMaskData(almevik.MaskImage* mask);

        /// <summary>
        /// Merges other into mask pixel by pixel, keeping the larger value, so uniting with an
        /// empty mask changes nothing.
        /// </summary>
        [DllImport("almevik", EntryPoint = "UniteMasks", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void UniteMasks(almevik.MaskImage* mask, almevik.MaskImage* other);

        [DllImport("almevik", EntryPoint = "CreateBrushSetting", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.NativeBrushSettingBox* CreateBrushSetting();

        /// <summary>
        /// The controller draws on the given mask, and the mask tests show it still can after the
        /// mask wrapper has been disposed.
        /// </summary>
        [DllImport("almevik", EntryPoint = "CreateBrushController", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.NativeBrushControllerBox* CreateBrushController(almevik.MaskImage* mask, almevik.BrushSetting* setting);

        /// <summary>
        /// Unlike the brush controller, this takes no mask, only a brush setting.
        /// </summary>
        [DllImport("almevik", EntryPoint = "CreateCloneAndStampController", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.NativeCloneAndStampBox* CreateCloneAndStampController(almevik.BrushSetting* setting);
    }
}
