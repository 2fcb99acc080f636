// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Common.BlueResources, the theme
// colour dictionary that App.xaml merges with MergedWith. No code reads a key from it.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Common
{
    public class BlueResources : ResourceDictionary
    {
    }
}
