// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.RadDatePicker, a date picker with
// a spinner format and a style for its display label. Date (two-way by default) and MinimumDate
// come from Xamarin.Forms' DatePicker.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class RadDatePicker : DatePicker
    {
        public string SpinnerFormat { get; set; }

        public Style DisplayLabelStyle { get; set; }

        public Thickness Padding { get; set; }
    }
}
