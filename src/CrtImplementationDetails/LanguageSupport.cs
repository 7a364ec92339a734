using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CrtImplementationDetails
{
    /// <summary>
    /// The C++ runtime's start-up state: its first field is the slot of a GC handle.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    struct LanguageSupport { private long _data; }

    /// <summary>
    /// Names this module for a metadata token lookup.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 1)]
    struct ThisModule { private byte _data; }

    enum Progress
    {
        NotStarted
    }
}
