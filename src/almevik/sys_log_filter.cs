/*
 * Opaque 8-byte value type matching a native C++ class layout, with no members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace almevik
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    struct sys_log_filter
    {
        // Fields
        private long _data;
    }


}
