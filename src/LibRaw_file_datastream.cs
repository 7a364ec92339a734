/*
 * Opaque 96-byte value type laid out to match a native C++ class.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size =96), NativeCppClass]
[UnsafeValueType]
struct LibRaw_file_datastream
{
    // Fields
    private long _data;
}
