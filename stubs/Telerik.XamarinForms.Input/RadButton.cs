// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.RadButton, a button with a border
// thickness and content alignment. Text, Command, ImageSource and colours come from Xamarin.Forms' Button.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class RadButton : Button
    {
        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create("BorderThickness", typeof(Thickness), typeof(RadButton), default(Thickness));

        public static readonly BindableProperty VerticalContentAlignmentProperty =
            BindableProperty.Create("VerticalContentAlignment", typeof(TextAlignment), typeof(RadButton), TextAlignment.Center);

        public static readonly BindableProperty HorizontalContentAlignmentProperty =
            BindableProperty.Create("HorizontalContentAlignment", typeof(TextAlignment), typeof(RadButton), TextAlignment.Center);
    }
}
