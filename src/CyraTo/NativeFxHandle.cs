/*
 * Owns a native FxHandle pointer through a SafeHandle. The internal constructor stores it both as
 * a typed pointer and as the raw handle. Release passes it with 1u to Module1.nio. Memory pressure
 * set through SetGCPressure is removed once on release, and op_MemberSelection hands the pointer
 * on to Module1.GetMxFromLi.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using almevik;

namespace CyraTo
{
	public class NativeFxHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		protected unsafe FxHandle* pPtr;

		protected ulong _gcPressure;

		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe override bool ReleaseHandle()
		{
			if (!base.IsInvalid)
			{
				if (pPtr != null)
				{
					Module1.nio(pPtr, 1u);
				}
				base.handle = IntPtr.Zero;
				RemoveGCPressure();
			}
			return true;
		}

		[SecurityCritical]
		protected void RemoveGCPressure()
		{
			if (_gcPressure > 0)
			{
				GC.RemoveMemoryPressure((long)_gcPressure);
			}
			_gcPressure = 0uL;
		}

		[SecurityCritical]
		[SecurityTreatAsSafe]
		public unsafe NativeFxHandle()
			: base(ownsHandle: true)
		{
			pPtr = null;
			_gcPressure = 0uL;
		}

		[SecurityCritical]
		internal unsafe NativeFxHandle(FxHandle* box)
			: this()
		{
			pPtr = box;
			// A nonzero pointer makes IsInvalid false, which is what lets ReleaseHandle call nio.
			handle = (IntPtr)box;
		}

		public void SetGCPressure(ulong gcPressure)
		{
			// Earlier pressure is removed first, so the GC holds only the newest amount.
			RemoveGCPressure();
			_gcPressure = gcPressure;
			if (gcPressure > 0)
			{
				GC.AddMemoryPressure((long)gcPressure);
			}
		}

		[SpecialName]
		[SecurityCritical]
		public unsafe mx* op_MemberSelection()
		{
			// After the parameterless constructor, pPtr is still null when it is passed here.
			return Module1.GetMxFromLi((std.li*)pPtr);
		}
	}
}
