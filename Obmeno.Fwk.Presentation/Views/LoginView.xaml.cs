/*
 * Login page that creates a LoginViewModel from the app, itself and the page to show next, then on
 * every appearance initializes it and loads its WebPageUrl into _browser.
 */
using Obmeno.Fwk.Presentation.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Obmeno.Fwk.Application;
using Obmeno.Fwk.Presentation.Views;

namespace Obmeno.Fwk.Presentation.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginView : ContentPage
    {
        public LoginView(ObmenoApplication app, ContentPage firstPage)
        {
            InitializeComponent();
            this.BindingContext = new LoginViewModel(app, this, firstPage);
        }
        public LoginViewModel ViewModel => (LoginViewModel)this.BindingContext;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ViewModel.InitializeAsync();
            // Assigned only after InitializeAsync finishes, so the browser loads the URL that
            // initialization produced.
            _browser.Source = ViewModel.WebPageUrl;
        }
    }
}
