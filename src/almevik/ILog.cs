/*
 * Opaque 8-byte value type matching a native C++ class; its contents stay private.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace almevik
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    struct ILog
    {
        // Fields
        private long _data;
    }


}
