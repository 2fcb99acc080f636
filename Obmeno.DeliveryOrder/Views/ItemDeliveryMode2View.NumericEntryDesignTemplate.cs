/*
 * Builds, in code, the visual tree of a numeric input template as a three-column Grid: a decrease
 * button, a centred numeric entry, and an increase button. Two style classes are registered in the
 * grid's own ResourceDictionary, and the children opt into them by StyleClass. Their text,
 * commands, value and read-only state come through TemplateBindings to the templated control.
 * Sizes are looked up by FindResource, which searches the grid, then each entry of parentValues,
 * then the application resources. parentValues must therefore be assigned before LoadDataTemplate
 * runs.
 */
using System.Collections.Generic;
using Obmeno.Fwk.Presentation.Views;
using Telerik.XamarinForms.Common;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.NumericInput;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views
{
    public partial class ItemDeliveryMode2View : ContentPage, ISupportBarcodeReader
    {
        private sealed partial class NumericEntryDesignTemplate
        {
            /// <summary>
            /// Candidate resource owners searched in array order after the grid itself; the first
            /// VisualElement whose Resources hold the key wins, and non-VisualElement entries are
            /// skipped.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Returns a new Grid on each call, so every templated control gets its own children,
            /// name scope and resource dictionary.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var resources = new ResourceDictionary();

                // Added as a class style, so it only applies to elements whose StyleClass lists
                // this class name, as both buttons do below.
                resources.Add(new Style(typeof(NumericInputButton))
                {
                    Class = "DefaultNumericInputButtonStyle",
                    Setters =
                    {
                        new Setter { Property = Button.BorderRadiusProperty, Value = Device.RuntimePlatform == Device.iOS ? 10 : 0 },
                        new Setter { Property = Button.BorderColorProperty, Value = Color.White },
                        new Setter { Property = Button.TextColorProperty, Value = Color.White },
                        new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent },
                        new Setter { Property = RadButton.BorderThicknessProperty, Value = new Thickness(2) },
                        new Setter { Property = RadButton.VerticalContentAlignmentProperty, Value = TextAlignment.Center },
                        new Setter { Property = RadButton.HorizontalContentAlignmentProperty, Value = TextAlignment.Center },
                        new Setter { Property = Button.PaddingProperty, Value = new Thickness(0, 0, 0, 0) }
                    }
                });

                // Built before the entry style because the style's BorderStyle setter takes this
                // instance as its value.
                var entryBorderStyle = new Telerik.XamarinForms.Input.BorderStyle();
                entryBorderStyle.SetValue(Telerik.XamarinForms.Input.BorderStyle.BorderColorProperty, Color.White);
                // Thickness is (left, top, right, bottom): on Android only a bottom line is drawn,
                // and on other platforms all four sides.
                entryBorderStyle.SetValue(Telerik.XamarinForms.Input.BorderStyle.BorderThicknessProperty,
                    Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 0, 2) : new Thickness(2));

                resources.Add(new Style(typeof(NumericInputEntry))
                {
                    Class = "DefaultNumericInputEntryStyle",
                    Setters =
                    {
                        new Setter { Property = RadEntry.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                        new Setter { Property = RadEntry.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                        new Setter { Property = RadEntry.PaddingProperty, Value = new Thickness(0, 0, 0, 0) },
                        new Setter { Property = RadEntry.KeyboardProperty, Value = Keyboard.Numeric },
                        new Setter { Property = RadEntry.TextColorProperty, Value = Color.White },
                        new Setter { Property = RadEntry.BorderStyleProperty, Value = entryBorderStyle }
                    }
                });

                // Giving the grid its own name scope lets the entry be registered as PART_Entry
                // without clashing with names on the hosting page.
                var grid = new Grid();
                var nameScope = new NameScope();
                NameScope.SetNameScope(grid, nameScope);
                grid.Resources = resources;

                // The grid's dictionary holds only the two styles, so these keys resolve from
                // parentValues or application resources; a missing key throws, and a value of
                // another type makes the cast throw.
                grid.ColumnSpacing = (double)FindResource(grid, "Spacing");
                grid.HeightRequest = (double)FindResource(grid, "Height");
                grid.MinimumHeightRequest = (double)FindResource(grid, "MinimumHeight");

                // Both button columns share the ButtonWidth resource, while the middle star column
                // takes the remaining width for the entry.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)FindResource(grid, "ButtonWidth") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)FindResource(grid, "ButtonWidth") });

                var decreaseButton = new NumericInputButton();
                // The button sits in column 0 by default, so no Grid.SetColumn call is needed
                // here.
                decreaseButton.SetBinding(Button.TextProperty, new TemplateBinding("DecreaseButtonText"));
                decreaseButton.SetBinding(Button.CommandProperty, new TemplateBinding("DecreaseCommand"));
                decreaseButton.StyleClass = new List<string> { "DefaultNumericInputButtonStyle" };
                // Lets style classes set on the templated control flow down to this button in
                // addition to its default class.
                decreaseButton.SetBinding(StyleManager.InheritedStyleClassProperty, new TemplateBinding("ActualStyleClass"));
                decreaseButton.SetValue(Element.AutomationIdProperty, "NumericDecreaseButton");
                // HelpText is filled only on UWP and iOS; other platforms get null.
                decreaseButton.SetValue(AutomationProperties.HelpTextProperty,
                    Device.RuntimePlatform == Device.UWP || Device.RuntimePlatform == Device.iOS ? "NumericDecreaseButton" : null);
                grid.Children.Add(decreaseButton);

                var entry = new NumericInputEntry();
                ((INameScope)nameScope).RegisterName("PART_Entry", entry);
                // A StyleId that is already set is kept; only a null one is given the part name.
                if (entry.StyleId == null)
                {
                    entry.StyleId = "PART_Entry";
                }
                Grid.SetColumn(entry, 1);
                entry.StyleClass = new List<string> { "DefaultNumericInputEntryStyle" };
                // OneWay: Value updates the displayed text, but typed text is not pushed back to
                // Value through this binding.
                entry.SetBinding(RadEntry.TextProperty, new TemplateBinding("Value", BindingMode.OneWay));
                // While IsReadOnly is true, the entry ignores touch input and the buttons remain
                // the only controls that can act.
                entry.SetBinding(VisualElement.InputTransparentProperty, new TemplateBinding("IsReadOnly"));
                entry.SetBinding(StyleManager.InheritedStyleClassProperty, new TemplateBinding("ActualStyleClass"));
                entry.SetValue(Element.AutomationIdProperty, "NumericEntry");
                grid.Children.Add(entry);

                var increaseButton = new NumericInputButton();
                // Column 2 is the right-hand ButtonWidth column, mirroring the decrease button.
                Grid.SetColumn(increaseButton, 2);
                increaseButton.SetBinding(Button.TextProperty, new TemplateBinding("IncreaseButtonText"));
                increaseButton.SetBinding(Button.CommandProperty, new TemplateBinding("IncreaseCommand"));
                increaseButton.StyleClass = new List<string> { "DefaultNumericInputButtonStyle" };
                increaseButton.SetBinding(StyleManager.InheritedStyleClassProperty, new TemplateBinding("ActualStyleClass"));
                increaseButton.SetValue(Element.AutomationIdProperty, "NumericIncreaseButton");
                increaseButton.SetValue(AutomationProperties.HelpTextProperty,
                    Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.UWP ? "NumericIncreaseButton" : null);
                grid.Children.Add(increaseButton);

                return grid;
            }

            /// <summary>
            /// Search order is owner, then parentValues, then Application.Current. For example, a
            /// key found in both a parent and the application resolves to the parent's value.
            /// </summary>
            private object FindResource(VisualElement owner, string key)
            {
                if (owner.Resources != null && owner.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }

                // A null parentValues throws NullReferenceException here, but only when the owner
                // lacks the key.
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out value))
                    {
                        return value;
                    }
                }

                // Skipped when no Application exists, so the lookup falls through to the
                // exception.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                {
                    return value;
                }

                // No default is returned; an unresolved key makes LoadDataTemplate fail.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
