/*
 * Declares an assembly-level namespace attribute and a set of opaque value blocks in the global
 * namespace, each named after its declared byte size. Managed code can only hold, copy or point at
 * a whole block, never read inside it. NativeCppClass marks each block as an unmanaged type, and
 * UnsafeValueType marks it as holding a buffer that might overflow. The order of these two
 * attributes varies from block to block and carries no meaning.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace vc.cppcli.attributes.bb
{
	/// <summary>
	/// AllowMultiple lets the assembly carry the attribute once per namespace string, and the
	/// assembly target keeps it off types and members.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
	/// <summary>
	/// The argument is not stored. Only the attribute's presence on the assembly carries meaning.
	/// </summary>
	public CppInlineNamespaceAttribute(string _0)
		{
		}
	};
}

/// <summary>
/// Size fixes the byte size of this opaque value type, and the long field only supplies 8-byte
/// alignment. Adding fields or changing Size changes the layout that native code sees. The same
/// holds for every NativeBlock struct below.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=123)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock123
{
	/// <summary>
	/// The field covers bytes 0 to 7, so 115 of the 123 bytes have no managed field.
	/// </summary>
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=125)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock125
{
	/// <summary>
	/// This field is private in a struct with no members, so nothing can read it and its only
	/// effect is on layout.
	/// </summary>
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=127)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock127
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=144)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock144
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=31)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock31
{
	/// <summary>
	/// Assigning one NativeBlock31 to another copies the whole declared extent, not just the 8
	/// named bytes.
	/// </summary>
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock33
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=34)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock34
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=35)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock35
{
	private long _alignment;
};

/// <summary>
/// sizeof(NativeBlock36) in unsafe code is at least 36, set by Size rather than by the 8-byte
/// field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock36
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=37)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock37
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=38)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock38
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=39)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock39
{
	private long _alignment;
};

/// <summary>
/// The blocks are not listed in size order, and this 249-byte block sits between the 39- and
/// 40-byte ones, so find a block by its name rather than by its position.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=249)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock249
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock40
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=41)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock41
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=42)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock42
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=43)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock43
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=44)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock44
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=45)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock45
{
	private long _alignment;
};

/// <summary>
/// This is the smallest block: its 8-byte field leaves 11 of its 19 bytes unnamed.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=19)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock19
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=46)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock46
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=47)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock47
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=48)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock48
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=49)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock49
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=50)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock50
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=51)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock51
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=52)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock52
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=53)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock53
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=54)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock54
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=56)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock56
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=57)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock57
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=58)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock58
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=59)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock59
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=60)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock60
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=62)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock62
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=63)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock63
{
	private long _alignment;
};

/// <summary>
/// The number in the name equals the declared Size, here 64, so changing one without the other
/// makes the name lie about the layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=64)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock64
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=65)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock65
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=66)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock66
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=67)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock67
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=68)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock68
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=69)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock69
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=70)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock70
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=73)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock73
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=74)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock74
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=76)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock76
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=79)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock79
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=80)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock80
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=82)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock82
{
	private long _alignment;
};

/// <summary>
/// This is the largest block at 690 bytes, of which the field names only the first 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=690)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock690
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=84)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock84
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=85)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock85
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=86)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock86
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=88)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock88
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=89)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock89
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=90)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock90
{
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=92)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock92
{
	private long _alignment;
};
