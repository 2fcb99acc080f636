// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataControls.ListView.ListViewTemplateCell,
// the cell that a RadListView item template makes; its View is the item's content.
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls.ListView
{
    public class ListViewTemplateCell : ViewCell
    {
    }
}
