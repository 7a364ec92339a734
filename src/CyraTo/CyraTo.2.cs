using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;
using System.Runtime.ConstrainedExecution;

namespace CyraTo
{
	public class StateTemplateHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		protected unsafe std.ddl* pPtr;

		protected ulong _gcPressure;

		/// <summary>
		/// Called by the runtime at most once per handle. It must not throw.
		/// </summary>
		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		protected override unsafe bool ReleaseHandle()
		{
			// Validity is judged from handle, not from pPtr. A handle still at zero or -1 never
			// reaches the native release, even when pPtr is set.
			if (!base.IsInvalid)
			{
				std.ddl* ptr = pPtr;
				if (null != ptr)
				{
					Module1.tig(ptr, 1u);
				}
				// Clearing handle makes IsInvalid true, so a second ReleaseHandle call skips the
				// native release and the pressure removal.
				handle = IntPtr.Zero;
				RemoveGCPressure();
			}
			// Always reports success, so the runtime raises no release-failure notification for
			// this handle.
			return true;
		}

		[SecurityCritical]
		protected void RemoveGCPressure()
		{
			// Removes exactly what was last added. Resetting to 0 afterwards keeps repeated calls
			// from removing the same amount twice.
			ulong gcPressure = _gcPressure;
			if (gcPressure > 0)
			{
				GC.RemoveMemoryPressure((long)gcPressure);
			}
			_gcPressure = 0uL;
		}

		[SecurityCritical]
		[SecuritySafeCritical]
		public unsafe StateTemplateHandle()
			: base(ownsHandle: true)
		{
			// A null pPtr skips Module1.tig during release.
			pPtr = null;
			_gcPressure = 0uL;
		}

		public void SetGCPressure(ulong gcPressure)
		{
			// Removes the previous amount first, so calls replace rather than accumulate.
			// SetGCPressure(1000) then SetGCPressure(400) leaves 400 bytes reported, not 1400.
			// Passing 0 only clears.
			RemoveGCPressure();
			_gcPressure = gcPressure;
			// Values above long.MaxValue turn negative in the cast, and AddMemoryPressure rejects
			// non-positive amounts.
			if (gcPressure > 0)
			{
				GC.AddMemoryPressure((long)gcPressure);
			}
		}

		/// <summary>
		/// SpecialName exposes this as operator-&gt; to C++/CLI callers. ReleaseHandle hands pPtr
		/// to Module1.tig, so the returned pointer should not be used after the handle is disposed.
		/// </summary>
		[SpecialName]
		[SecurityCritical]
		public unsafe almevik.StateTemplate* op_MemberSelection()
		{
			return Module1.GetStateTemplatePointer((std.ddo*)pPtr);
		}
	}
	public partial class StateTemplateWrapper : IDisposable
		{
		public List<StateLayerWrapper> Layers;

		private readonly StateTemplateHandle _stateTemplate;

		/// <summary>
		/// Drops the layers; each keeps its own handle until it is disposed or collected.
		/// </summary>
		private void ypd()
		{
			Layers = null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{

            // Only the explicit Dispose path touches managed members. The SafeHandle has its own
            // finalizer, so a finalizer-driven call leaves it alone.
            if (disposing)
            {
				// The finally disposes the handle even when ypd throws.
				try
				{
					ypd();
				}
				finally
				{
					((IDisposable)_stateTemplate).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// The handle already covers native cleanup, so this wrapper needs no finalization
			// after an explicit Dispose.
			GC.SuppressFinalize(this);
		}
	}
} // namespace CyraTo

namespace vc.cppcli.attributes.bb
{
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
	private long _alignment;
};

[StructLayout(LayoutKind.Sequential, Size=125)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock125
{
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
