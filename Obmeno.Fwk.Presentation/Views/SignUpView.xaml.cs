/*
 * Builds the sign-up page from its XAML and binds it to a SignUpViewModel that gets the
 * application, this page and the given first page.
 */
using Obmeno.Fwk.Presentation.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Obmeno.Fwk.Application;

namespace Obmeno.Fwk.Presentation.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpView : ContentPage
    {
        public SignUpView(ObmenoApplication app, ContentPage firstPage)
        {
            InitializeComponent();
            this.BindingContext = new SignUpViewModel(app, this, firstPage);
        }
    }
}
