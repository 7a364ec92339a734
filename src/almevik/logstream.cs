/*
 * Opaque 264-byte value type sized to a native C++ class; its fields stay hidden.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace almevik
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 264)]
    struct logstream
    {
        // Fields
        private long _data;
    }


}
