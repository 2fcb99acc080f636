// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.NumericInput.NumericInputButton,
// the minus/plus button inside a RadNumericInput's template.
namespace Telerik.XamarinForms.Input.NumericInput
{
    public class NumericInputButton : RadButton
    {
    }
}
