// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataControls.ListView.ListViewItemStyle
// (the look of a RadListView item) and the enums of RadListView's XAML attributes.
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls.ListView
{
    public enum BorderLocation
    {
        Top,
        Bottom
    }

    public enum ItemSelectionMode
    {
        Single,
        Multiple
    }

    public enum SelectionGesture
    {
        Tap
    }

    public class ListViewItemStyle : BindableObject
    {
        public Color BackgroundColor { get; set; }

        public Color BorderColor { get; set; }

        public double BorderWidth { get; set; }

        public BorderLocation BorderLocation { get; set; }
    }
}
