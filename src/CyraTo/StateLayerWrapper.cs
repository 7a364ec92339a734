/*
 * Owns a StateLayerHandle and releases it through the standard Dispose pattern, next to public
 * lists of sublayers and effects and a layer identifier.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace CyraTo
{
    public class StateLayerWrapper : IDisposable
    {
        public List<StateLayerWrapper> Sublayers;
        public List<StateEffectWrapper> Effects;

        private readonly StateLayerHandle _stateLayer;

        public string LayerIdentifier;

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    // Only the handle is disposed here; the wrappers held in Sublayers and Effects
                    // are not.
                    _stateLayer.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
