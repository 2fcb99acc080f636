/*
 * Returns Italian text for seven date picker and picker popup keys, and hands every other key to
 * the base Telerik localization manager.
 */
using System.Text;
using Telerik.XamarinForms.Common;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Helpers
{
    /// <summary>
    /// Helper classe per tradurre alcuni testi di visualizzazione di componenti Telerik
    /// </summary>
    public class LocalizationManager_IT : TelerikLocalizationManager
    {
        /// <summary>
        /// Keys match exactly and case-sensitively, so Picker_Popup_AcceptButtonText yields
        /// Conferma, but a key differing only in case does not.
        /// </summary>
        public override string GetString(string key)
        {
            switch (key)
            {
                case "DatePicker_Popup_HeaderLabelText":
                    return "Selezionare data";
                case "DatePicker_PlaceholderLabelText":
                    return "Seleziona";
                case "Picker_DaySpinnerHeaderLabelText":
                    return "Giorno";
                case "Picker_MonthSpinnerHeaderLabelText":
                    return "Mese";
                case "Picker_YearSpinnerHeaderLabelText":
                    return "Anno";
                case "Picker_Popup_AcceptButtonText":
                    return "Conferma";
                case "Picker_Popup_CancelButtonText":
                    return "Annulla";
                default:
                    // Any key not listed above gets the base manager's result.
                    return base.GetString(key);
            }
        }
    }
}
