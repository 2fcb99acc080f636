/*
 * Wraps an injected barcode scanner. It forwards reader loading, listing, opening and closing, and
 * re-raises the scanner's BarcodeReceived event to this class's subscribers with the original
 * sender and arguments.
 */
using System;
using Obmeno.Fwk.Business.Services;

namespace Obmeno.DeliveryOrder.Services
{
    public class BarcodeScannerManager
    {
        private IBarcodeScanner _barcodeScanner;

        public event EventHandler BarcodeReceived;

        public BarcodeScannerManager(IBarcodeScanner barcodeScanner)
        {
            _barcodeScanner = barcodeScanner;

            // Subscribed once in the constructor and never detached, so the scanner holds a
            // reference to this manager. The null-conditional invoke drops scans when nobody
            // listens, and a null scanner throws here.
            _barcodeScanner.BarcodeReceived += (sender, args) =>
            {
                BarcodeReceived?.Invoke(sender, args);
            };
        }

        public void LoadReaders()
        {
            _barcodeScanner.LoadReaders();
        }

        public System.Collections.Generic.IList<string> GetReaderNames()
        {
            return _barcodeScanner.GetReaderNames();
        }

        public void OpenBarcodeReader()
        {
            _barcodeScanner.OpenBarcodeReader();
        }

        public void CloseBarcodeReader(bool softOneShotScanStarted)
        {
            _barcodeScanner.CloseBarcodeReader(softOneShotScanStarted);
        }
    }
}
