/*
 * Backs a modal page where a barcode is captured and then confirmed or cancelled. The constructor
 * wires two commands; each sets DialogResult and then pops the modal page. Confirm is enabled only
 * while the current Barcode passes IsObmenoBarcode, and this is re-checked in OnPropertyChanged
 * each time Barcode changes. Initialize builds the scanner options, limiting the accepted formats
 * to those named in an enterprise setting.
 */
using System;
using System.Collections.Generic;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.Fwk.Enumerates;
using CommunityToolkit.Mvvm.ComponentModel;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;

namespace Obmeno.DeliveryOrder.ViewModels
{
    public partial class EntryBarcodePageViewModel : ObservableObject
    {
        [ObservableProperty]
        ObmenoBarcode _barcode;

        [ObservableProperty]
        MobileBarcodeScanningOptions barcodeScanningOptions;

        ContentPage _page;

        /// <summary>
        /// Cached result for the confirm command's canExecute; starts false, so confirm stays
        /// disabled until a Barcode is assigned.
        /// </summary>
        bool _confirmBarcodeCommandEnabled;

        public EntryBarcodePageViewModel(ContentPage page) 
        { 
            _page = page;
            
            ConfirmBarcodeCommand = new Command(
                execute: () => 
                {
                    // DialogResult is set before the pop so it is already in place when the page
                    // closes; the pop is not awaited.
                    DialogResult = DialogResultType.Ok;
                    _page.Navigation.PopModalAsync();
                },
                canExecute: () =>
                {
                    return _confirmBarcodeCommandEnabled;                    
                });

            CancelCommand = new Command(
                execute: () =>
                {

                    DialogResult = DialogResultType.Cancel;
                    _page.Navigation.PopModalAsync();
                });
        }
        public void Initialize()
        {
            BarcodeScanningOptions = new MobileBarcodeScanningOptions()
            {
                PossibleFormats = GetBarcodeFormats(),
                AssumeGS1 = false,
                AutoRotate = false,
                UseFrontCameraIfAvailable = false
            };
        }

        public DialogResultType DialogResult { get; set; }
        
        public System.Windows.Input.ICommand ConfirmBarcodeCommand { get; private set; }

        public System.Windows.Input.ICommand CancelCommand { get; private set; }

       

        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Barcode must be non-null whenever it is set, since IsObmenoBarcode is called on it
            // directly.
            if (e.PropertyName == nameof(Barcode))
            {
                _confirmBarcodeCommandEnabled = Barcode.IsObmenoBarcode();
                ((Command)ConfirmBarcodeCommand).ChangeCanExecute();

            }
        }

        public List<BarcodeFormat> GetBarcodeFormats()
        {
            var retValue = new List<BarcodeFormat>();
            var EnterpriseFormats = App.ObmenoApp.EnterpriseSettings.GetValue<string>("ind_barcode_formats");
            // For example, "QR_CODE;CODE_128" yields two formats; Enum.Parse is case-sensitive and
            // throws on any entry that is not a BarcodeFormat name.
            var formats = EnterpriseFormats.Split(';');
            foreach (var item in formats)
            {
                var format = (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), item);
                retValue.Add(format);
            }
            return retValue;
        }
    }
}
