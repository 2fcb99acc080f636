// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Primitives.RadBusyIndicator, an
// animation shown while IsBusy is true.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    public enum AnimationType
    {
        Animation4,
        ThreeDots
    }

    public class RadBusyIndicator : ContentView
    {
        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator), false);

        /// <summary>
        /// Here true shows nothing, while Telerik's indicator plays its animation as long as it is
        /// true.
        /// </summary>
        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        public AnimationType AnimationType { get; set; }

        public Color AnimationContentColor { get; set; }

        public double AnimationContentHeightRequest { get; set; }

        public double AnimationContentWidthRequest { get; set; }
    }
}
