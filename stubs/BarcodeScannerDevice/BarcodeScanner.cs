// Stand-in for the handheld's barcode scanner device (the built-in reader behind IBarcodeScanner).
// LoadReaders lists its one reader; while the reader is open, each Scan raises BarcodeReceived with
// the scanned text as sender. The launcher scans each line of its standard input; tests call Scan.
// Current is the scanner made last, as the device has one reader.
using System;
using System.Collections.Generic;
using Obmeno.Fwk.Business.Services;

namespace BarcodeScannerDevice
{
    public class BarcodeScanner : IBarcodeScanner
    {
        public const string ReaderName = "Built-in scanner";

        readonly List<string> _readerNames = new List<string>();
        volatile bool _open;

        public BarcodeScanner()
        {
            Current = this;
        }

        public static BarcodeScanner Current { get; private set; }

        public event EventHandler BarcodeReceived;

        public bool IsOpen => _open;

        public IList<string> GetReaderNames() => _readerNames.AsReadOnly();

        public void LoadReaders()
        {
            _readerNames.Clear();
            _readerNames.Add(ReaderName);
        }

        public void OpenBarcodeReader()
        {
            _open = true;
        }

        // The reader has no soft trigger here, so no one-shot scan is ever under way to cancel.
        public void CloseBarcodeReader(bool softOneShotScanStarted)
        {
            _open = false;
        }

        // The trigger is pulled on a barcode that reads as text; false when the reader is closed
        // and the scan goes nowhere.
        public bool Scan(string text)
        {
            if (!_open)
                return false;
            BarcodeReceived?.Invoke(text, EventArgs.Empty);
            return true;
        }
    }
}
