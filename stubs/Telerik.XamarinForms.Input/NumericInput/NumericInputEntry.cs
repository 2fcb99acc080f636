// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.NumericInput.NumericInputEntry,
// the entry inside a RadNumericInput's template.
namespace Telerik.XamarinForms.Input.NumericInput
{
    public class NumericInputEntry : RadEntry
    {
    }
}
