/*
 * Wraps a native pointer in a SafeHandle whose release passes that pointer with 1u to Module1.nip,
 * zeroes the handle and withdraws any memory pressure this object reported to the GC.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace CyraTo
{
	public class NativeFvHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		protected unsafe std.fv* pPtr;

		protected ulong _gcPressure;

		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe override bool ReleaseHandle()
		{
			// A zero or -1 handle skips this whole block, so its recorded pressure is not removed
			// here.
			if (!base.IsInvalid)
			{
				if (pPtr != null)
				{
					Module1.nip(pPtr, 1u);
				}
				base.handle = IntPtr.Zero;
				RemoveGCPressure();
			}
			return true;
		}

		[SecurityCritical]
		protected void RemoveGCPressure()
		{
			// Zeroing afterwards makes a second call a no-op.
			if (_gcPressure > 0)
			{
				GC.RemoveMemoryPressure((long)_gcPressure);
			}
			_gcPressure = 0uL;
		}

		[SecurityTreatAsSafe]
		[SecurityCritical]
		public unsafe NativeFvHandle()
			: base(ownsHandle: true)
		{
			pPtr = null;
			_gcPressure = 0uL;
		}

		public void SetGCPressure(ulong gcPressure)
		{
			// Replaces rather than adds: setting 100 and then 40 leaves 40 registered with the GC.
			RemoveGCPressure();
			_gcPressure = gcPressure;
			if (gcPressure > 0)
			{
				GC.AddMemoryPressure((long)gcPressure);
			}
		}
	}
}
