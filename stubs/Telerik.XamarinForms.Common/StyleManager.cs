// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.Common.StyleManager, whose attached
// InheritedStyleClass carries a control's style classes down to the parts of its template.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Common
{
    public static class StyleManager
    {
        public static readonly BindableProperty InheritedStyleClassProperty =
            BindableProperty.CreateAttached("InheritedStyleClass", typeof(IList<string>), typeof(StyleManager), null);
    }
}
