/*
 * Wraps a native state-template pointer in a safe handle that also reports an amount of unmanaged
 * memory to the garbage collector. On release, the handle passes a non-null pointer to
 * Module1.tig, zeroes its handle and withdraws the reported pressure. StateTemplateWrapper owns
 * one such handle plus a layer list, and disposing it drops the list before disposing the handle.
 */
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

		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		protected override unsafe bool ReleaseHandle()
		{
			if (!base.IsInvalid)
			{
				if (pPtr != null)
				{
					Module1.tig(pPtr, 1u);
				}
				handle = IntPtr.Zero;
				RemoveGCPressure();
			}
			return true;
		}

		[SecurityCritical]
		protected void RemoveGCPressure()
		{
			// Only a positive amount was ever added, so only that is removed, and zeroing
			// afterwards makes a repeated call do nothing.
			if (_gcPressure > 0)
			{
				GC.RemoveMemoryPressure((long)_gcPressure);
			}
			_gcPressure = 0uL;
		}

		[SecurityCritical]
		[SecuritySafeCritical]
		public unsafe StateTemplateHandle()
			: base(ownsHandle: true)
		{
			pPtr = null;
			_gcPressure = 0uL;
		}

		public void SetGCPressure(ulong gcPressure)
		{
			// Any earlier amount is withdrawn first, so calling this twice with 100 leaves 100
			// reported, not 200.
			RemoveGCPressure();
			_gcPressure = gcPressure;
			if (gcPressure > 0)
			{
				GC.AddMemoryPressure((long)gcPressure);
			}
		}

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
		private void Destructor()
		{
			Layers = null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{

            if (disposing)
            {
				// The finally disposes the handle even when Destructor throws.
				try
				{
					Destructor();
				}
				finally
				{
					_stateTemplate.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
} // namespace CyraTo
