/*
 * Names grid column kinds with values 0 to 10. Each Description repeats its member name, so
 * GetDescription returns the same text as ToString, and GetValue matches the member name while
 * ignoring case.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    public enum DesktopGridViewColumnType
    {
        [Description("DesktopGridViewCheckBoxColumn")]
        DesktopGridViewCheckBoxColumn = 0,
        
        [Description("DesktopGridViewComboBoxColumn")]
        DesktopGridViewComboBoxColumn = 1,
        
        [Description("DesktopGridViewCommandColumn")]
        DesktopGridViewCommandColumn = 2,

        [Description("DesktopGridViewDateTimeColumn")]
        DesktopGridViewDateTimeColumn = 3,

        [Description("DesktopGridViewNumericColumn")]
        DesktopGridViewNumericColumn = 4,

        [Description("DesktopGridViewDecimalColumn")]
        DesktopGridViewDecimalColumn = 5,


        [Description("DesktopGridViewImageColumn")]
        DesktopGridViewImageColumn = 6,

        [Description("DesktopGridViewMaskBoxColumn")]
        DesktopGridViewMaskBoxColumn = 7,

        [Description("DesktopGridViewTextBoxColumn")]
        DesktopGridViewTextBoxColumn = 8,

        [Description("DesktopGridViewProgressBarColumn")]
        DesktopGridViewProgressBarColumn = 9,

        /// <summary>
        /// Highest value: GetValue&lt;T&gt;(int) given 11 or more finds no member and returns
        /// default(T), which is the checkbox column at 0.
        /// </summary>
        [Description("DesktopGridViewTimeSpanColumn")]
        DesktopGridViewTimeSpanColumn = 10
    }
}
