/*
 * Contract for barcode readers that are loaded, listed, opened and closed, signalling scans
 * through BarcodeReceived.
 */
using System;
using System.Collections.Generic;

namespace Obmeno.Fwk.Business.Services
{
    public interface IBarcodeScanner
    {
        event EventHandler BarcodeReceived;
        IList<string> GetReaderNames();
        void LoadReaders();
        void OpenBarcodeReader();
        void CloseBarcodeReader(bool softOneShotScanStarted);
    }
}
