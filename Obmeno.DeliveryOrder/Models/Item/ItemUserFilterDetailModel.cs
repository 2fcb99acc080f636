/*
 * Holds the user's default order filter code and sort mode, starting from "A" and ByCustomer, and
 * derives the filter button's image and colour from whether those defaults are still set. The
 * settings are saved to and restored from a string-keyed property dictionary under two fixed keys.
 * The sort mode is saved as its description text, so restoring it relies on
 * EnumerateHelper.GetValue accepting the text that GetDescription wrote.
 */
using Obmeno.Fwk.Enumerates;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models.Item
{
    /// <summary>
    /// Model quản lý thiết lập sắp xếp, lọc theo mặc định
    /// </summary>
    public class ItemUserFilterDetailModel
    {
        /// <summary>
        /// These defaults match ResetFilter and the IsEmpty test, so all three must change
        /// together.
        /// </summary>
        public ItemUserFilterDetailModel()
        {
            OrdersFilterModeCode = "A";
            SortingMode = OrdersSortingModeByCustomerType.ByCustomer;
        }

        /// <summary>
        /// Empty means both fields hold the constructor defaults ("A" and ByCustomer); any other
        /// value counts as an active filter and drives the button image and colour.
        /// </summary>
        public bool IsEmpty => this.OrdersFilterModeCode == "A" && this.SortingMode == OrdersSortingModeByCustomerType.ByCustomer;

        /// <summary>
        /// Any non-default setting shows the active image; a new ImageSource is built on every
        /// read.
        /// </summary>
        public ImageSource FilterButtonImage { get { return this.IsEmpty == false ? ImageSource.FromFile("sortfilter_active.png") : ImageSource.FromFile("sortfilter_default.png"); } }

        /// <summary>
        /// Firebrick marks an active filter; with the defaults the button gets no colour.
        /// </summary>
        public Color SettingButtonColor { get { return this.IsEmpty == false ? Color.Firebrick : Color.Transparent; } }

        /// <summary>
        /// Loại lọc đơn hàng theo loại khách hàng
        /// </summary>
        public string OrdersFilterModeCode { get; set; }

        /// <summary>
        /// Mode sắp xếp
        /// </summary>
        public OrdersSortingModeByCustomerType SortingMode { get; set; }

        /// <summary>
        /// Only keys that are present are applied, so a missing key leaves the current value, for
        /// example the constructor default.
        /// </summary>
        internal void OnResume(IDictionary<string, object> properties)
        {
            var _key = "ItemUserFilterDetailModel.OrdersFilterModeCode";
            if (properties.ContainsKey(_key))
            {
                OrdersFilterModeCode = properties[_key].ToString();
            }

            _key = "ItemUserFilterDetailModel.SortingMode";
            if (properties.ContainsKey(_key))
            {
                SortingMode = EnumerateHelper.GetValue<OrdersSortingModeByCustomerType>(properties[_key].ToString());
            }
        }

        /// <summary>
        /// Each key is added when absent and overwritten otherwise, because Add on an existing key
        /// would throw on a second save.
        /// </summary>
        internal void OnSleep(IDictionary<string, object> properties)
        {
            var _key = "ItemUserFilterDetailModel.OrdersFilterModeCode";
            if (!properties.ContainsKey(_key))
                properties.Add(_key, this.OrdersFilterModeCode);
            else
                properties[_key] = this.OrdersFilterModeCode;

            _key = "ItemUserFilterDetailModel.SortingMode";
            if (!properties.ContainsKey(_key))
            {
                // The description text is stored rather than the enum's name or number.
                properties.Add(_key, this.SortingMode.GetDescription());
            }
            else
                properties[_key] = this.SortingMode.GetDescription();
        }

        /// <summary>
        /// Restores the same two keys as OnResume, in the same way.
        /// </summary>
        internal void OnStart(IDictionary<string, object> properties)
        {
            var _key = "ItemUserFilterDetailModel.OrdersFilterModeCode";
            if (properties.ContainsKey(_key))
            {
                OrdersFilterModeCode = properties[_key].ToString();
            }

            _key = "ItemUserFilterDetailModel.SortingMode";
            if (properties.ContainsKey(_key))
            {
                SortingMode = EnumerateHelper.GetValue<OrdersSortingModeByCustomerType>(properties[_key].ToString());
            }
        }

        /// <summary>
        /// Afterwards IsEmpty is true, and the button returns to its default image and colour.
        /// </summary>
        internal void ResetFilter()
        {
            OrdersFilterModeCode = "A";
            SortingMode = OrdersSortingModeByCustomerType.ByCustomer;
        }

        /// <summary>
        /// Copies both values from settings, so a null argument throws.
        /// </summary>
        internal void Update(ItemUserFilterDetailModel settings)
        {
            OrdersFilterModeCode = settings.OrdersFilterModeCode;
            SortingMode = settings.SortingMode;
        }
    }
}
