// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.RadEntry, a text entry with a
// watermark, padding and border style. Text (two-way by default) comes from Xamarin.Forms' Entry.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class RadEntry : Entry
    {
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(RadEntry), default(Thickness));

        public static readonly BindableProperty BorderStyleProperty =
            BindableProperty.Create(nameof(BorderStyle), typeof(BorderStyle), typeof(RadEntry), null);

        /// <summary>The text shown while the entry is empty: the entry's placeholder.</summary>
        public string WatermarkText
        {
            get { return Placeholder; }
            set { Placeholder = value; }
        }

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        public BorderStyle BorderStyle
        {
            get { return (BorderStyle)GetValue(BorderStyleProperty); }
            set { SetValue(BorderStyleProperty, value); }
        }
    }
}
