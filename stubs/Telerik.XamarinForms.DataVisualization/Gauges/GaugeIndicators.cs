// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataVisualization.Gauges.GaugeIndicatorBase,
// GaugeSingleValueIndicatorBase and GaugeBarIndicator, a bar of colour Fill up to Value on the axis.
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataVisualization.Gauges
{
    public abstract class GaugeIndicatorBase : BindableObject
    {
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Color), typeof(GaugeIndicatorBase), Color.Default);

        public Color Fill
        {
            get { return (Color)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }
    }

    public abstract class GaugeSingleValueIndicatorBase : GaugeIndicatorBase
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(GaugeSingleValueIndicatorBase), 0d);

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }

    public class GaugeBarIndicator : GaugeSingleValueIndicatorBase
    {
    }
}
