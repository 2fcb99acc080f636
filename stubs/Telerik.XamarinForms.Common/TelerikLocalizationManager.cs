// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Common.TelerikLocalizationManager,
// the source of the controls' texts. The app subclasses it for Italian and sets Manager.
using System.Collections.Generic;

namespace Telerik.XamarinForms.Common
{
    public class TelerikLocalizationManager
    {
        static readonly Dictionary<string, string> DefaultTexts = new Dictionary<string, string>
        {
            { "DatePicker_Popup_HeaderLabelText", "Select date" },
            { "DatePicker_PlaceholderLabelText", "Select" },
            { "Picker_DaySpinnerHeaderLabelText", "Day" },
            { "Picker_MonthSpinnerHeaderLabelText", "Month" },
            { "Picker_YearSpinnerHeaderLabelText", "Year" },
            { "Picker_Popup_AcceptButtonText", "OK" },
            { "Picker_Popup_CancelButtonText", "Cancel" },
        };

        public static TelerikLocalizationManager Manager { get; set; } = new TelerikLocalizationManager();

        /// <summary>The default (English) text of a key; null for a key that has none.</summary>
        public virtual string GetString(string key)
        {
            return DefaultTexts.TryGetValue(key, out var text) ? text : null;
        }
    }
}
