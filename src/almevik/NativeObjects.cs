/*
 * Gives managed names, in the almevik namespace, to the engine's objects, its geometry values and
 * two mode enums. The object structs are 8 bytes with one private long, so managed code uses them
 * only as pointer targets in the extern calls. The geometry structs lay their values out in
 * declaration order, which lets code write them through a pointer.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace almevik
{
    /// <summary>
    /// Opaque native engine objects that the wrappers only pass by pointer; fields are not
    /// readable from managed code.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct Image { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct BaseImage { private long _data; }

    /// <summary>
    /// This is what GetImageLoader returns, and what OpenImage, CancelTask and CancelAllTasks take.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct ImageLoader { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct ImageLayer { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct BaseLayer { private long _data; }

    /// <summary>
    /// GetMaskData, UniteMasks and CreateBrushController take pointers of this type.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct MaskImage { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeMaskImageBase { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct BrushController { private long _data; }

    /// <summary>
    /// The clone-and-stamp test reads the brush mode through a BaseBrushController pointer taken
    /// from the controller's handle.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct BaseBrushController { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct BrushSetting { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct CloneAndStampController { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct ImageProcessor { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct StateTemplate { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct StateLayer { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct mx { private long _data; }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct FxHandle { private long _data; }

    /// <summary>
    /// Engine geometry values: two 4-byte values for a point or a size, four for a rectangle.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativePoint { private int _x; private int _y; }

    /// <summary>
    /// The fields sit in declaration order at offsets 0 and 4, so the reader tests read a written
    /// point back as floats[0] and floats[1].
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativePointF { private float _x; private float _y; }

    /// <summary>
    /// Width sits at offset 0 and height at offset 4.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativeSize { private int _width; private int _height; }

    /// <summary>
    /// The fields sit at offsets 0, 4, 8 and 12 as x, y, width and height, so IntRect(1, 2, 7, 8)
    /// reads back as 1, 2, 7, 8.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct NativeRect { private int _x; private int _y; private int _width; private int _height; }

    /// <summary>
    /// Members take implicit values from 0 in order, so Multiply is 1 and Color is 13; inserting or
    /// moving a member renumbers every member after it.
    /// </summary>
    public enum BlendModeType
    {
        NormalMode,
        Multiply,
        ColorBurn,
        Screen,
        Overlay,
        SoftLight,
        Darken,
        HardLight,
        Lighten,
        Difference,
        Subtract,
        Luminosity,
        Hue,
        Color
    }

    /// <summary>
    /// Brush is 0, Erase is 1 and EraseDodgeNBurn is 2, and the clone-and-stamp test compares
    /// against these members directly.
    /// </summary>
    public enum BrushMode
    {
        Brush,
        Erase,
        EraseDodgeNBurn
    }
}
