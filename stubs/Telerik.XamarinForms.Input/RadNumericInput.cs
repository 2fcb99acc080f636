// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Input.RadNumericInput, a number with a
// minus and a plus button. Unless the page binds its own, IncreaseCommand and DecreaseCommand step
// Value by Step. A ControlTemplate reads the members below through TemplateBinding.
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class RadNumericInput : ContentView
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double?), typeof(RadNumericInput), null, BindingMode.TwoWay);

        public static readonly BindableProperty StepProperty =
            BindableProperty.Create(nameof(Step), typeof(double), typeof(RadNumericInput), 1d);

        public static readonly BindableProperty StringFormatProperty =
            BindableProperty.Create(nameof(StringFormat), typeof(string), typeof(RadNumericInput), null);

        public static readonly BindableProperty IncreaseCommandProperty =
            BindableProperty.Create(nameof(IncreaseCommand), typeof(ICommand), typeof(RadNumericInput), null,
                defaultValueCreator: b => StepCommand((RadNumericInput)b, 1));

        public static readonly BindableProperty DecreaseCommandProperty =
            BindableProperty.Create(nameof(DecreaseCommand), typeof(ICommand), typeof(RadNumericInput), null,
                defaultValueCreator: b => StepCommand((RadNumericInput)b, -1));

        static ICommand StepCommand(RadNumericInput input, int direction)
        {
            // A null Value steps from 0, so with Step 0.5 an increase turns null into 0.5 and a
            // decrease into -0.5; unlike Telerik's control, no Minimum or Maximum bounds the
            // result here.
            return new Command(() => input.Value = (input.Value ?? 0) + direction * input.Step);
        }

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Step
        {
            get { return (double)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }

        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        public ICommand IncreaseCommand
        {
            get { return (ICommand)GetValue(IncreaseCommandProperty); }
            set { SetValue(IncreaseCommandProperty, value); }
        }

        public ICommand DecreaseCommand
        {
            get { return (ICommand)GetValue(DecreaseCommandProperty); }
            set { SetValue(DecreaseCommandProperty, value); }
        }

        public string IncreaseButtonText { get; set; } = "+";

        public string DecreaseButtonText { get; set; } = "-";

        public bool IsReadOnly { get; set; }

        /// <summary>The style classes the template's parts inherit: the control's own.</summary>
        public IList<string> ActualStyleClass => StyleClass;
    }
}
