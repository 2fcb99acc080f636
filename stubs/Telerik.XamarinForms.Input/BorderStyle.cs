// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.BorderStyle, the border of a
// RadEntry (colour and thickness).
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class BorderStyle : BindableObject
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(BorderStyle), Color.Default);

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create("BorderThickness", typeof(Thickness), typeof(BorderStyle), default(Thickness));
    }
}
