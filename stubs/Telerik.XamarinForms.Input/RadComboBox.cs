// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.RadComboBox, a drop-down list of
// items shown by one of their properties. Xamarin.Forms' Picker keeps ItemsSource, SelectedIndex and
// SelectedItem (both two-way by default) in step; DisplayMemberPath becomes its item display binding.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public enum ComboBoxSelectionMode
    {
        Single
    }

    public class RadComboBox : Picker
    {
        string _displayMemberPath;

        /// <summary>The item property whose value is shown for each item.</summary>
        public string DisplayMemberPath
        {
            get { return _displayMemberPath; }
            set
            {
                _displayMemberPath = value;
                ItemDisplayBinding = value == null ? null : new Binding(value);
            }
        }

        public ComboBoxSelectionMode SelectionMode { get; set; }

        public Color DropDownBorderColor { get; set; }

        public Thickness DropDownBorderThickness { get; set; }

        public CornerRadius DropDownCornerRadius { get; set; }

        public Color DropDownBackgroundColor { get; set; }
    }
}
