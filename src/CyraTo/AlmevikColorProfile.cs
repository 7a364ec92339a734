/*
 * Wraps a native profile pointer in a SafeHandle that also tracks GC memory pressure, and gives it
 * a disposable owner. The handle removes its registered pressure when released or when a new
 * amount replaces it. AlmevikColorProfile.Dispose(true) runs managed cleanup first, then disposes
 * the handle, and suppresses finalization.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;

namespace CyraTo
{
    public class ColorProfileHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        protected unsafe NativeProfile* pPtr;
        /// <summary>
        /// Amount currently registered with GC.AddMemoryPressure; zero means nothing is registered.
        /// </summary>
        protected ulong _gcPressure;

        [System.Security.SecurityCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        protected override unsafe bool ReleaseHandle()
        {
            if (!IsInvalid)
            {
                if (pPtr != null)
                {
                    Module1.nir(pPtr, 1u);
                }
                handle = IntPtr.Zero;
                RemoveGCPressure();
            }
            return true;
        }

        [System.Security.SecurityCritical]
        protected void RemoveGCPressure()
        {
            if (_gcPressure != 0)
            {
                GC.RemoveMemoryPressure((long)_gcPressure);
            }
            _gcPressure = 0uL;
        }

        [System.Security.SecurityTreatAsSafe]
        [System.Security.SecurityCritical]
        public unsafe ColorProfileHandle() : base(true)
        {
            pPtr = null;
            _gcPressure = 0uL;
        }


        public void SetGCPressure(ulong gcPressure)
        {
            // Removing the old amount first keeps registrations from stacking: setting 100 and
            // then 40 leaves 40 registered, not 140.
            RemoveGCPressure();
            _gcPressure = gcPressure;
            if (gcPressure != 0)
            {
                GC.AddMemoryPressure((long)gcPressure);
            }
        }
    }

    public class AlmevikColorProfile : IDisposable
    {

        private readonly ColorProfileHandle _almevikProfile;


        private void ReleaseManaged() { }


        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    // The finally block disposes the handle even if ReleaseManaged throws.
                    this._almevikProfile.Dispose();
                }
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
