/*
 * Wraps a native state-layer pointer in a SafeHandle. Its release step runs only while the handle
 * is valid: it passes the pointer to a native call and then withdraws any memory pressure reported
 * to the GC. SetGCPressure and RemoveGCPressure share _gcPressure, so the amount added is the
 * amount later removed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace CyraTo
{
    public class StateLayerHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        unsafe protected std.NativeStateLayer* pPtr;

        protected ulong _gcPressure;

        [SecurityCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        protected override unsafe bool ReleaseHandle()
        {
            if (!IsInvalid)
            {
                if (pPtr != null)
                {
                    Module1.syx(pPtr, 1u);
                }
                handle = IntPtr.Zero;
                RemoveGCPressure();
            }
            return true;
        }

        [SecurityCritical]
        protected void RemoveGCPressure()
        {
            // GC.RemoveMemoryPressure rejects zero, so it is skipped then, and resetting
            // afterwards makes a repeated call a no-op.
            if (_gcPressure > 0)
            {
                GC.RemoveMemoryPressure((long)_gcPressure);
            }
            _gcPressure = 0uL;
        }

        [SecurityTreatAsSafe]
        [SecurityCritical]
        unsafe public StateLayerHandle()
            : base(ownsHandle: true)
        {
            pPtr = null;
            _gcPressure = 0uL;
        }

        public void SetGCPressure(ulong gcPressure)
        {
            // Removing first replaces rather than stacks: calling with 100 then 40 leaves 40
            // reported, not 140.
            RemoveGCPressure();
            _gcPressure = gcPressure;
            if (gcPressure > 0)
            {
                GC.AddMemoryPressure((long)gcPressure);
            }
        }

        [SecurityCritical]
        [SpecialName]
        unsafe public almevik.StateLayer* op_MemberSelection()
        {
            return Module1.GetStateLayerPointer((std.NativeContext*)pPtr);
        }
    }
}
