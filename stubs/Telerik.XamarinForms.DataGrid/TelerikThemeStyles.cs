// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataGrid.TelerikThemeStyles, a theme
// dictionary that App.xaml merges with MergedWith.
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataGrid
{
    public class TelerikThemeStyles : ResourceDictionary
    {
    }
}
