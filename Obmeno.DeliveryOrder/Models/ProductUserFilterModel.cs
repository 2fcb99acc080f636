using Obmeno.Fwk.Enumerates;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models
{
    /// <summary>
    /// A row-state, product and by-item sort filter, kept in the app properties dictionary under
    /// keys of its own class across sleep, start and resume: the rows of one customer order
    /// (CustomerUserFilterDetailModel) and the day's items (ItemUserFilterHeaderModel).
    /// </summary>
    public abstract class ProductUserFilterModel
    {
        /// <summary>
        /// "-1" is the "all" entry of the product lists.
        /// </summary>
        private const string AllCode = "-1";

        /// <summary>
        /// Starts at the defaults, so IsEmpty is true until a value changes.
        /// </summary>
        protected ProductUserFilterModel()
        {
            ResetFilter();
        }

        public string OrderRowsFilterModeCode { get; set; }

        public string ProductGroupsCode { get; set; }

        public string ProductSubGroupCode { get; set; }

        public string ProductLineCode { get; set; }

        public string ProductStatisticsGroupCode { get; set; }

        public OrdersSortingModeByItemType SortingMode { get; set; }

        public bool IsEmptyProductGroupsCode => IsEmptyCode(ProductGroupsCode);

        public bool IsEmptyProductSubGroupCode => IsEmptyCode(ProductSubGroupCode);

        public bool IsEmptyProductLineCode => IsEmptyCode(ProductLineCode);

        public bool IsEmptyProductStatisticsGroupCode => IsEmptyCode(ProductStatisticsGroupCode);

        /// <summary>
        /// Ritorna vero se i parametri di filtro non sono stati modificati o sono stati cancellati
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return OrderRowsFilterModeCode == "A" &&
                       IsEmptyProductGroupsCode &&
                       IsEmptyProductSubGroupCode &&
                       IsEmptyProductLineCode &&
                       IsEmptyProductStatisticsGroupCode &&
                       SortingMode == OrdersSortingModeByItemType.ByItemCode;
            }
        }

        public ImageSource FilterButtonImage
        {
            get
            {
                if (!IsEmpty)
                {
                    return ImageSource.FromFile("sortfilter_active.png");
                }
                else
                {
                    return ImageSource.FromFile("sortfilter_default.png");
                }
            }
        }

        /// <summary>
        /// Salva  i parametri nel state manager quando l'applicazione viene sospesa
        /// </summary>
        public void OnSleep(IDictionary<string, object> properties)
        {
            // The sort mode is stored as its description text and read back with GetValue.
            properties[Key(nameof(OrderRowsFilterModeCode))] = OrderRowsFilterModeCode;
            properties[Key(nameof(ProductGroupsCode))] = ProductGroupsCode;
            properties[Key(nameof(ProductSubGroupCode))] = ProductSubGroupCode;
            properties[Key(nameof(ProductLineCode))] = ProductLineCode;
            properties[Key(nameof(ProductStatisticsGroupCode))] = ProductStatisticsGroupCode;
            properties[Key(nameof(SortingMode))] = EnumerateHelper.GetDescription(SortingMode);
        }

        /// <summary>
        /// Ripristina il filtro utilizzato durante l'ultima sessione
        /// </summary>
        public void OnStart(IDictionary<string, object> properties)
        {
            Restore(properties);
        }

        /// <summary>
        /// Ripristina il filtro utilizzato durante l'ultima sessione
        /// </summary>
        public void OnResume(IDictionary<string, object> properties)
        {
            Restore(properties);
        }

        /// <summary>
        /// Copies every value from another instance; settings must not be null.
        /// </summary>
        public void Update(ProductUserFilterModel settings)
        {
            OrderRowsFilterModeCode = settings.OrderRowsFilterModeCode;
            ProductGroupsCode = settings.ProductGroupsCode;
            ProductSubGroupCode = settings.ProductSubGroupCode;
            ProductLineCode = settings.ProductLineCode;
            ProductStatisticsGroupCode = settings.ProductStatisticsGroupCode;
            SortingMode = settings.SortingMode;
        }

        public void ResetFilter()
        {
            OrderRowsFilterModeCode = "A";
            ProductGroupsCode = AllCode;
            ProductSubGroupCode = AllCode;
            ProductLineCode = AllCode;
            ProductStatisticsGroupCode = AllCode;
            SortingMode = OrdersSortingModeByItemType.ByItemCode;
        }

        private static bool IsEmptyCode(string code)
        {
            return string.IsNullOrEmpty(code) || code == AllCode;
        }

        /// <summary>
        /// The class name goes before the property name, so no other filter model writes the
        /// same key.
        /// </summary>
        private string Key(string propertyName)
        {
            return GetType().Name + "." + propertyName;
        }

        /// <summary>
        /// A missing key leaves the current value as it is, so the first start keeps the defaults.
        /// </summary>
        private void Restore(IDictionary<string, object> properties)
        {
            if (properties.TryGetValue(Key(nameof(OrderRowsFilterModeCode)), out object value))
                OrderRowsFilterModeCode = value?.ToString();
            if (properties.TryGetValue(Key(nameof(ProductGroupsCode)), out value))
                ProductGroupsCode = value?.ToString();
            if (properties.TryGetValue(Key(nameof(ProductSubGroupCode)), out value))
                ProductSubGroupCode = value?.ToString();
            if (properties.TryGetValue(Key(nameof(ProductLineCode)), out value))
                ProductLineCode = value?.ToString();
            if (properties.TryGetValue(Key(nameof(ProductStatisticsGroupCode)), out value))
                ProductStatisticsGroupCode = value?.ToString();
            if (properties.TryGetValue(Key(nameof(SortingMode)), out value))
                SortingMode = EnumerateHelper.GetValue<OrdersSortingModeByItemType>(value?.ToString());
        }
    }
}
