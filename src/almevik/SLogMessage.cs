/*
 * Opaque 32-byte value type mirroring a native C++ class, with no usable members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace almevik
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32)]
    struct SLogMessage
    {
        // Fields
        private long _data;
    }


}
