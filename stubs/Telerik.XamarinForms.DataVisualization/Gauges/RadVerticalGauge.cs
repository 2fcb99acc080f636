// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataVisualization.Gauges.RadVerticalGauge,
// a vertical gauge with one axis and its indicators. It hands its BindingContext to both, so their
// bindings resolve against the page or the list item.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataVisualization.Gauges
{
    public class RadVerticalGauge : View
    {
        GaugeAxisBase _axis;

        public RadVerticalGauge()
        {
            Indicators.CollectionChanged += OnIndicatorsChanged;
        }

        public GaugeAxisBase Axis
        {
            get { return _axis; }
            set
            {
                _axis = value;
                if (value != null)
                    SetInheritedBindingContext(value, BindingContext);
            }
        }

        public ObservableCollection<GaugeIndicatorBase> Indicators { get; } = new ObservableCollection<GaugeIndicatorBase>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (_axis != null)
                SetInheritedBindingContext(_axis, BindingContext);
            foreach (var indicator in Indicators)
                SetInheritedBindingContext(indicator, BindingContext);
        }

        void OnIndicatorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (GaugeIndicatorBase indicator in e.NewItems)
                    SetInheritedBindingContext(indicator, BindingContext);
        }
    }
}
