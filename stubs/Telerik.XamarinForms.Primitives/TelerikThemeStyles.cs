// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Primitives.TelerikThemeStyles, a theme
// dictionary that App.xaml merges with MergedWith.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    public class TelerikThemeStyles : ResourceDictionary
    {
    }
}
