// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataVisualization.Gauges.GaugeAxisBase
// and GaugeLinearAxis, a gauge's scale from Minimum to Maximum with ticks every Step.
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataVisualization.Gauges
{
    public abstract class GaugeAxisBase : BindableObject
    {
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(GaugeAxisBase), 0d);

        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(GaugeAxisBase), 100d);

        public static readonly BindableProperty ShowLabelsProperty =
            BindableProperty.Create(nameof(ShowLabels), typeof(bool), typeof(GaugeAxisBase), true);

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public bool ShowLabels
        {
            get { return (bool)GetValue(ShowLabelsProperty); }
            set { SetValue(ShowLabelsProperty, value); }
        }
    }

    public class GaugeLinearAxis : GaugeAxisBase
    {
        public static readonly BindableProperty StepProperty =
            BindableProperty.Create(nameof(Step), typeof(double), typeof(GaugeLinearAxis), 0d);

        public double Step
        {
            get { return (double)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }
    }
}
