// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.TelerikThemeStyles, the input
// controls' theme dictionary that App.xaml merges with MergedWith.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class TelerikThemeStyles : ResourceDictionary
    {
    }
}
