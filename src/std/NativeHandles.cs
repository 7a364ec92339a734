/*
 * Names, in a namespace called std, the boxes and references through which the native engine hands
 * its objects to managed code. Each is 8 bytes with one private long, so it exists only as a
 * pointer target. The creation calls return pointers to LjHandle, LwHandle, LnHandle, AskHandle
 * and the brush-setting, brush-controller and clone-and-stamp boxes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
    /// <summary>
    /// Opaque native boxes of the engine's objects: the first field is the object pointer, and
    /// the box is released through the handle's own native routine.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct LjHandle { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct LlHandle { private long _data; }

    /// <summary>
    /// CreateImageLayer returns a pointer to this type.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct LwHandle { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeLayerRef { private long _data; }

    /// <summary>
    /// CreateMaskImage returns a pointer to this type.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct LnHandle { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeMaskImageRef { private long _data; }

    /// <summary>
    /// GetMaskData returns this rather than a create call doing so, because the data stays shared
    /// with its mask.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct AskHandle { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeMaskDataRef { private long _data; }

    /// <summary>
    /// Box and Ref types come in pairs for brush controllers, brush settings and clone-and-stamp
    /// controllers, and only the Box types are returned by the creation calls.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeBrushControllerBox { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeBrushControllerRef { private long _data; }

    /// <summary>
    /// CreateBrushSetting returns this box, and the setting inside it is what both controller
    /// creation calls take.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeBrushSettingBox { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeBrushSettingRef { private long _data; }

    /// <summary>
    /// CreateCloneAndStampController returns this box.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeCloneAndStampBox { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeCloneAndStampRef { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct AsmHandle { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct AtdHandle { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct ddl { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct ddo { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeStateLayer { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeContext { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct fv { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct li { private long _data; }

    /// <summary>
    /// The C++ runtime's facet registration and its list node.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 1)]
    public struct _Fac_tidy_reg_t { private byte _data; }

    /// <summary>
    /// This struct declares 16 bytes but names only the first 8 through its long field.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct _Fac_node { private long _data; }
}
