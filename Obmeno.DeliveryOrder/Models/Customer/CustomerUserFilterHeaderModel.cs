using Obmeno.Fwk.Enumerates;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models.Customer
{
    /// <summary>
    /// Holds the customer-list filter code and sort mode and keeps them in the app properties
    /// dictionary across sleep, start and resume.
    /// </summary>
    public sealed class CustomerUserFilterHeaderModel
    {
        /// <summary>
        /// Starts at the defaults, so IsEmpty is true until either value changes.
        /// </summary>
        public CustomerUserFilterHeaderModel()
        {
            OrdersFilterModeCode = "A";
            SortingMode = OrdersSortingModeByCustomerType.ByCustomer;
        }

        /// <summary>
        /// Ritorna vero se i parametri di filtro non sono stati modificati o sono stati cancellati
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // "A" and ByCustomer must match the values set in the constructor and in
                // ResetFilter, or a reset filter would still show the active icon.
                return OrdersFilterModeCode == "A" &&
                       SortingMode == OrdersSortingModeByCustomerType.ByCustomer;
            }
        }

        public ImageSource FilterButtonImage
        {
            get
            {
                // The icon follows IsEmpty, so any change away from the defaults shows the active
                // image.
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
        public string OrdersFilterModeCode { get; set; }

        public OrdersSortingModeByCustomerType SortingMode { get; set; }

        /// <summary>
        /// Salva  i parametri nel state manager quando l'applicazione viene sospesa
        /// </summary>
        public void OnSleep(IDictionary<string, object> properties)
        {
            // The keys are the class name and the property name, so no other filter model writes
            // them; renaming either property loses the value saved under the old name.
            string key = nameof(CustomerUserFilterHeaderModel) + "." + nameof(OrdersFilterModeCode);

            if (!properties.ContainsKey(key))
            {
                properties.Add(key, OrdersFilterModeCode);
            }
            else
            {
                properties[key] = OrdersFilterModeCode;
            }

            key = nameof(CustomerUserFilterHeaderModel) + "." + nameof(SortingMode);

            if (!properties.ContainsKey(key))
            {
                // The sort mode is stored as its description text, not as the enum, and OnStart
                // and OnResume read it back with GetValue.
                properties.Add(key, EnumerateHelper.GetDescription(SortingMode));
            }
            else
            {
                properties[key] = EnumerateHelper.GetDescription(SortingMode);
            }
        }

        /// <summary>
        /// Ripristina il filtro utilizzato durante l'ultima sessione
        /// </summary>
        public void OnStart(IDictionary<string, object> properties)
        {
            string key = nameof(CustomerUserFilterHeaderModel) + "." + nameof(OrdersFilterModeCode);

            // A missing key leaves the current value as it is, so the first start keeps the
            // defaults.
            if (properties.ContainsKey(key))
            {
                OrdersFilterModeCode = properties[key].ToString();
            }

            key = nameof(CustomerUserFilterHeaderModel) + "." + nameof(SortingMode);

            if (properties.ContainsKey(key))
            {
                SortingMode = EnumerateHelper.GetValue<OrdersSortingModeByCustomerType>(properties[key].ToString());
            }
        }

        /// <summary>
        /// Ripristina il filtro utilizzato durante l'ultima sessione
        /// </summary>
        public void OnResume(IDictionary<string, object> properties)
        {
            string key = nameof(CustomerUserFilterHeaderModel) + "." + nameof(OrdersFilterModeCode);

            if (properties.ContainsKey(key))
            {
                OrdersFilterModeCode = properties[key].ToString();
            }

            key = nameof(CustomerUserFilterHeaderModel) + "." + nameof(SortingMode);

            if (properties.ContainsKey(key))
            {
                SortingMode = EnumerateHelper.GetValue<OrdersSortingModeByCustomerType>(properties[key].ToString());
            }
        }

        /// <summary>
        /// Copies both values from another instance; settings must not be null.
        /// </summary>
        internal void Update(CustomerUserFilterHeaderModel settings)
        {
            OrdersFilterModeCode = settings.OrdersFilterModeCode;
            SortingMode = settings.SortingMode;
        }

        public void ResetFilter()
        {
            OrdersFilterModeCode = "A";
            SortingMode = OrdersSortingModeByCustomerType.ByCustomer;
        }
    }
}
