/*
 * Opaque 12-byte native C++ class layout; the private int field exposes nothing.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace almevik
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 12)]
    struct ProbPoint
    {
        // Fields
        private int _data;
    }


}
