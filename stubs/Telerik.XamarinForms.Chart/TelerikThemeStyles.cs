// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Chart.TelerikThemeStyles, a theme
// dictionary that App.xaml merges with MergedWith.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Chart
{
    public class TelerikThemeStyles : ResourceDictionary
    {
    }
}
