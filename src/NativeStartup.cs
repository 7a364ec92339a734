using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Opaque native values of the C++ runtime and the colour profile; fields are not readable from
/// managed code.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
struct GCHandleSlot { private long _data; }

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
public struct NativeProfile { private long _data; }

enum __scrt_native_startup_state
{
    uninitialized
}
