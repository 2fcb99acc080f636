// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataControls.TelerikThemeStyles, a theme
// dictionary that App.xaml merges with MergedWith.
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls
{
    public class TelerikThemeStyles : ResourceDictionary
    {
    }
}
