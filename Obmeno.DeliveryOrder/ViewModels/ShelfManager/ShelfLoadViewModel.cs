/*
 * Pairs a scanned shelf barcode with a scanned item barcode and submits the pair to the company
 * service to load the item onto that shelf. ProcessBarcode fills the shelf field first and then
 * the item field. SetShelf sends both values and shows the result in an alert.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Obmeno.DeliveryOrder.Models;
using Obmeno.Fwk.Business.Barcodes;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.ShelfManager
{
    public partial class ShelfLoadViewModel : ObservableObject
    {
        private ContentPage _page;

        public ShelfLoadViewModel(ContentPage page)
        {
            _page = page;
            ConfirmImage = ImageSource.FromFile("check_04_wf.png");
        }

        [ObservableProperty]
        private string _itemBarcode;

        [ObservableProperty]
        private string _shelfBarcode;

        [ObservableProperty]
        private ImageSource _confirmImage;

        [RelayCommand]
        public async Task SetShelf()
        {
            ShelfLoadResponseModel res = await App.CompanyService.TryShelfLoad(ShelfBarcode, ItemBarcode);
            if (res.IsSuccess)
            {
                // Emptying both fields lets ProcessBarcode treat the next scan as a new shelf.
                ShelfBarcode = string.Empty;
                ItemBarcode = string.Empty;
                await Application.Current.MainPage.DisplayAlert("Success", "Shelf loaded successfully.", "OK");
            }
            else
            {
                // Reasons are joined with commas, so two reasons "A" and "B" read "A, B"; the
                // fields are kept so the user can retry.
                await Application.Current.MainPage.DisplayAlert("Error", "Failed to load shelf. Reasons: " + string.Join(", ", res.Reasons), "OK");
            }
        }

        internal void ProcessBarcode(ObmenoBarcode barcode)
        {
            // The first scan becomes the shelf and the second becomes the item; any later scan is
            // ignored while both fields hold values.
            if (string.IsNullOrEmpty(ShelfBarcode))
            {
                ShelfBarcode = barcode.BarcodeString;
                return;
            }

            if (string.IsNullOrEmpty(ItemBarcode))
            {
                ItemBarcode = barcode.BarcodeString;
            }
        }
    }
}
