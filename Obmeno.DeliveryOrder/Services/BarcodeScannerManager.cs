using System;
using Obmeno.Fwk.Business.Services;

namespace Obmeno.DeliveryOrder.Services
{
    /// <summary>
    /// Wraps an IBarcodeScanner and re-raises its scan event, so subscribers bind to this class
    /// rather than to the scanner itself.
    /// </summary>
    public class BarcodeScannerManager
    {
        private IBarcodeScanner _barcodeManager;

        public event EventHandler BarcodeReceived;

        public BarcodeScannerManager(IBarcodeScanner barcodeManager)
        {
            _barcodeManager = barcodeManager;

            // The handler is a lambda and is never removed, so the wrapped scanner keeps this
            // manager alive for as long as the scanner lives.
            _barcodeManager.BarcodeReceived += (sender, args) =>
            {
                // The original sender and args are passed through unchanged, so handlers see the
                // scanner as sender, not this manager.
                BarcodeReceived?.Invoke(sender, args);
            };
        }

        public void LoadReaders()
        {
            _barcodeManager.LoadReaders();
        }

        public System.Collections.Generic.IList<string> GetReaderNames()
        {
            return _barcodeManager.GetReaderNames();
        }

        public void OpenBarcodeReader()
        {
            _barcodeManager.OpenBarcodeReader();
        }

        public void CloseBarcodeReader(bool softOneShotScanStarted)
        {
            _barcodeManager.CloseBarcodeReader(softOneShotScanStarted);
        }
    }
}
