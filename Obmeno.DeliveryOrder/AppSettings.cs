/*
 * Keeps one process-wide set of customer and item filter settings. GetInstance creates it lazily
 * on the first call and returns the same instance afterwards. Each of the four filter models is
 * built once in the private constructor. Because the properties are get-only, the models are never
 * replaced, so every holder of a reference sees later changes. The three lifecycle methods pass
 * the same persistence dictionary to all four models, letting each model work with its own state
 * there.
 */
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using System.Collections.Generic;

namespace Obmeno.DeliveryOrder
{
    public class AppSettings
    {
        #region Singleton Management

        private static AppSettings Instance = null;

        public static AppSettings GetInstance()
        {
            if (Instance == null)
            {
                Instance = new AppSettings();
            }
            return Instance;
        }

        private AppSettings()
        {
            CustomerFilterHeaderSettings = new();
            CustomerFilterDetailSettings = new();
            ItemFilterHeaderSettings = new();
            ItemFilterDetailSettings = new();
        }

        #endregion

        public CustomerUserFilterHeaderModel CustomerFilterHeaderSettings { get; }
        public CustomerUserFilterDetailModel CustomerFilterDetailSettings { get; }
        public ItemUserFilterHeaderModel ItemFilterHeaderSettings { get; }
        public ItemUserFilterDetailModel ItemFilterDetailSettings { get; }

        /// <summary>
        /// App calls this from OnSleep with Application.Properties. All three lifecycle methods use
        /// the same order: customer header, customer detail, item header, then item detail.
        /// </summary>
        public void OnSleep(IDictionary<string, object> properties)
        {
            CustomerFilterHeaderSettings.OnSleep(properties);
            CustomerFilterDetailSettings.OnSleep(properties);
            ItemFilterHeaderSettings.OnSleep(properties);
            ItemFilterDetailSettings.OnSleep(properties);
        }

        public void OnStart(IDictionary<string, object> properties)
        {
            CustomerFilterHeaderSettings.OnStart(properties);
            CustomerFilterDetailSettings.OnStart(properties);
            ItemFilterHeaderSettings.OnStart(properties);
            ItemFilterDetailSettings.OnStart(properties);
        }

        public void OnResume(IDictionary<string, object> properties)
        {
            CustomerFilterHeaderSettings.OnResume(properties);
            CustomerFilterDetailSettings.OnResume(properties);
            ItemFilterHeaderSettings.OnResume(properties);
            ItemFilterDetailSettings.OnResume(properties);
        }
    }
}
