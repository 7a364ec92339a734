/*
 * Opaque 16-byte value type in namespace std, sized to match a native C++ class.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace std 
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    struct _Iostream_error_category
    {
        // Fields
        private long _data;
    }


}
