/*
 * Base page that installs the view model passed to its constructor as its binding context and
 * reads it back typed.
 */
using Xamarin.Forms;
using Obmeno.Fwk.Application;
using Obmeno.Fwk.Presentation.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Obmeno.Fwk.Presentation.Views
{
    public abstract class BaseContentPage<TViewModel> : ContentPage where TViewModel : ObservableObject
    {
        public BaseContentPage(TViewModel viewModel) : base()
        {
            base.BindingContext = viewModel;
        }

        /// <summary>
        /// Hides ContentPage's untyped property; the cast throws if something else later replaces
        /// the context with another type.
        /// </summary>
        protected new TViewModel BindingContext => (TViewModel)base.BindingContext;
    }
}
