/*
 * Opaque 4-byte native C++ class layout, held in one private int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace almevik
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 4)]
    struct _setw
    {
        // Fields
        private int _data;
    }


}
