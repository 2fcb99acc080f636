/*
 * Builds the item delivery page in code rather than XAML. It sets up size resources that differ by
 * platform, two toolbar items wired to view-model commands, and a grid of 16 rows by 5 columns.
 * The grid holds labels, a vertical delivery gauge and three numeric inputs, all bound by property
 * name to the binding context.
 */
using Obmeno.DeliveryOrder.ViewModels;
using Obmeno.Fwk.Presentation.Views;
using System.Collections.Generic;
using Telerik.XamarinForms.DataVisualization.Gauges;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views
{
    public partial class ItemDeliveryMode2View : ContentPage, ISupportBarcodeReader
    {
        #region Layout
        /// <summary>
        /// Resources must be assigned first, because AddNumericInput reads the control template
        /// from Resources when each input is built.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.Add("Height", (double)CreateOnPlatform(32d, "45", "36", "32"));
            resources.Add("MinimumHeight", (double)CreateOnPlatform(33d, "28", "28", "33"));
            resources.Add("Spacing", (double)CreateOnPlatform(10d, "10", "10", "10"));
            resources.Add("ButtonWidth", new GridLength(58));
            resources.Add("CustomRadNumericInput_ControlTemplate", new ControlTemplate(LoadNumericInputTemplate));
            Resources = resources;

            BackgroundColor = Color.FromRgb(11, 63, 110);

            var barcodeItem = new ToolbarItem { Text = "Codice a barre", Order = ToolbarItemOrder.Primary, Priority = 1 };
            barcodeItem.SetBinding(MenuItem.IconImageSourceProperty, "BarcodeButtonImage");
            barcodeItem.SetBinding(MenuItem.CommandProperty, "GoToEntryBarcodeCommand");
            ToolbarItems.Add(barcodeItem);

            var addRowItem = new ToolbarItem { Text = "Aggiungi riga", Order = ToolbarItemOrder.Primary, Priority = 2 };
            addRowItem.SetBinding(MenuItem.IconImageSourceProperty, "AddRowButtonImage");
            addRowItem.SetBinding(MenuItem.CommandProperty, "AddRowCommand");
            ToolbarItems.Add(addRowItem);

            var grid = new Grid { Padding = new Thickness(5), RowSpacing = 0, ColumnSpacing = 2 };
            foreach (var height in new[] { 22, 22, 54, 1, 22, 22, 22, 45, 45, 45, 22, 22, 22, 1, 22 })
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(height) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            foreach (var width in new[] { 16, 90, 90, 30 })
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            Label AddLabel(int row, int column, int columnSpan, Color textColor, FontAttributes fontAttributes, double fontSize)
            {
                var label = new Label { TextColor = textColor, FontAttributes = fontAttributes, FontSize = fontSize };
                Grid.SetRow(label, row);
                Grid.SetColumn(label, column);
                Grid.SetColumnSpan(label, columnSpan);
                grid.Children.Add(label);
                return label;
            }

            void AddSeparator(int row)
            {
                var line = new Line { BackgroundColor = Color.FromRgb(50, 72, 201) };
                Grid.SetRow(line, row);
                Grid.SetColumn(line, 1);
                Grid.SetColumnSpan(line, 4);
                grid.Children.Add(line);
            }

            RadNumericInput AddNumericInput(int row, string enabledPath, double step, string valuePath, string increaseCommandPath, string decreaseCommandPath)
            {
                var input = new RadNumericInput
                {
                    TabIndex = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 3, 0, 3)
                };
                Grid.SetRow(input, row);
                Grid.SetColumn(input, 2);
                Grid.SetColumnSpan(input, 3);
                input.SetBinding(VisualElement.IsEnabledProperty, enabledPath);
                input.SetValue(RadNumericInput.StepProperty, step);
                input.SetBinding(RadNumericInput.ValueProperty, valuePath, BindingMode.TwoWay);
                input.ControlTemplate = (ControlTemplate)Resources["CustomRadNumericInput_ControlTemplate"];
                input.SetBinding(RadNumericInput.IncreaseCommandProperty, increaseCommandPath);
                input.SetBinding(RadNumericInput.DecreaseCommandProperty, decreaseCommandPath);
                grid.Children.Add(input);
                return input;
            }

            var itemDescriptionLabel = AddLabel(0, 0, 4, Color.White, FontAttributes.Bold, 14);
            itemDescriptionLabel.Padding = new Thickness(2, 0, 0, 0);
            itemDescriptionLabel.HorizontalTextAlignment = TextAlignment.Start;
            itemDescriptionLabel.VerticalTextAlignment = TextAlignment.Start;
            itemDescriptionLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            itemDescriptionLabel.SetBinding(Label.TextProperty, "ItemDescription");

            var numberCaptionLabel = AddLabel(0, 4, 1, Color.LightGray, FontAttributes.Bold, 16);
            numberCaptionLabel.HorizontalTextAlignment = TextAlignment.End;
            numberCaptionLabel.Text = "Num.";

            var itemCodeLabel = AddLabel(1, 0, 4, Color.LightGray, FontAttributes.Bold, 14);
            itemCodeLabel.Padding = new Thickness(6, 0, 0, 0);
            itemCodeLabel.HorizontalTextAlignment = TextAlignment.Start;
            itemCodeLabel.VerticalTextAlignment = TextAlignment.Start;
            itemCodeLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            itemCodeLabel.SetBinding(Label.TextProperty, "ItemCode");

            var documentNumberLabel = AddLabel(1, 4, 1, Color.White, FontAttributes.Bold, 16);
            documentNumberLabel.HorizontalTextAlignment = TextAlignment.End;
            documentNumberLabel.SetBinding(Label.TextProperty, "FullDocumentNumber");

            var traceabilityLabel = AddLabel(2, 0, 5, Color.LightGray, FontAttributes.Bold, 14);
            traceabilityLabel.HorizontalTextAlignment = TextAlignment.Start;
            traceabilityLabel.VerticalTextAlignment = TextAlignment.Start;
            traceabilityLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            traceabilityLabel.SetBinding(Label.TextProperty, "OrderTraceabilityInfo");
            traceabilityLabel.Padding = new Thickness(6, 0, 0, 0);

            AddSeparator(3);

            var deliveryGauge = new RadVerticalGauge { BackgroundColor = Color.DarkRed };
            Grid.SetRow(deliveryGauge, 4);
            Grid.SetColumn(deliveryGauge, 0);
            Grid.SetRowSpan(deliveryGauge, 10);
            var gaugeAxis = new GaugeLinearAxis();
            gaugeAxis.SetValue(GaugeAxisBase.MinimumProperty, 0d);
            gaugeAxis.SetValue(GaugeAxisBase.MaximumProperty, 100d);
            gaugeAxis.SetValue(GaugeLinearAxis.StepProperty, 100d);
            gaugeAxis.SetValue(GaugeAxisBase.ShowLabelsProperty, false);
            deliveryGauge.Axis = gaugeAxis;
            var deliveryIndicator = new GaugeBarIndicator();
            deliveryIndicator.SetBinding(GaugeSingleValueIndicatorBase.ValueProperty, "DeliveryLevel");
            deliveryIndicator.SetBinding(GaugeIndicatorBase.FillProperty, "DeliveryColor");
            deliveryGauge.Indicators.Add(deliveryIndicator);
            grid.Children.Add(deliveryGauge);

            var barcodeDescriptionLabel = AddLabel(4, 1, 4, Color.White, FontAttributes.Bold, 14);
            barcodeDescriptionLabel.Padding = new Thickness(2, 0, 0, 0);
            barcodeDescriptionLabel.HorizontalTextAlignment = TextAlignment.Start;
            barcodeDescriptionLabel.VerticalTextAlignment = TextAlignment.Start;
            barcodeDescriptionLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            barcodeDescriptionLabel.SetBinding(Label.TextProperty, "BarcodeItemDescription");
            barcodeDescriptionLabel.SetBinding(VisualElement.BackgroundColorProperty, "DeliveryStatusColor");

            var barcodeCodeLabel = AddLabel(5, 1, 4, Color.LightGray, FontAttributes.Bold, 14);
            barcodeCodeLabel.Padding = new Thickness(6, 0, 0, 0);
            barcodeCodeLabel.HorizontalTextAlignment = TextAlignment.Start;
            barcodeCodeLabel.VerticalTextAlignment = TextAlignment.Start;
            barcodeCodeLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            barcodeCodeLabel.SetBinding(Label.TextProperty, "BarcodeItemCode");
            barcodeCodeLabel.SetBinding(VisualElement.BackgroundColorProperty, "DeliveryStatusColor");

            var averageWeightCaptionLabel = AddLabel(6, 1, 1, Color.White, FontAttributes.None, 16);
            averageWeightCaptionLabel.HorizontalTextAlignment = TextAlignment.End;
            averageWeightCaptionLabel.Text = "peso medio";
            averageWeightCaptionLabel.SetBinding(VisualElement.BackgroundColorProperty, "DeliveryStatusColor");

            var averageWeightLabel = AddLabel(6, 2, 3, Color.White, FontAttributes.None, 16);
            averageWeightLabel.HorizontalTextAlignment = TextAlignment.Start;
            averageWeightLabel.SetBinding(Label.TextProperty, "AverageWeightModeDescription");
            averageWeightLabel.SetBinding(VisualElement.BackgroundColorProperty, "DeliveryStatusColor");

            var parcelsCaptionLabel = AddLabel(7, 1, 1, Color.White, FontAttributes.None, 14);
            parcelsCaptionLabel.VerticalTextAlignment = TextAlignment.Center;
            parcelsCaptionLabel.Text = "COLLI";

            AddNumericInput(7, "IsParcelsEnabled", 1d, "Parcels", "ParcelIncreaseCommand", "ParcelDecreaseCommand");

            var piecesCaptionLabel = AddLabel(8, 1, 1, Color.White, FontAttributes.None, 14);
            piecesCaptionLabel.VerticalTextAlignment = TextAlignment.Center;
            piecesCaptionLabel.Text = "PEZZI";

            AddNumericInput(8, "IsPiecesEnabled", 1d, "Pieces", "PieceIncreaseCommand", "PieceDecreaseCommand");

            var netCaptionLabel = AddLabel(9, 1, 1, Color.White, FontAttributes.None, 14);
            netCaptionLabel.VerticalTextAlignment = TextAlignment.Center;
            netCaptionLabel.Text = "NETTO";

            var netInput = AddNumericInput(9, "IsNetEnabled", 0.1, "Net", "NetIncreaseCommand", "NetDecreaseCommand");
            netInput.SetValue(RadNumericInput.StringFormatProperty, "{0:N2}");

            var stockCaptionLabel = AddLabel(10, 1, 1, Color.White, FontAttributes.None, 14);
            stockCaptionLabel.VerticalTextAlignment = TextAlignment.Center;
            stockCaptionLabel.Text = "GIACENZA";

            var stockQuantityLabel = AddLabel(10, 2, 1, Color.White, FontAttributes.None, 14);
            stockQuantityLabel.HorizontalTextAlignment = TextAlignment.End;
            stockQuantityLabel.VerticalTextAlignment = TextAlignment.Center;
            stockQuantityLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            stockQuantityLabel.SetBinding(Label.TextProperty, "StockQuantityFormatted");
            stockQuantityLabel.Padding = new Thickness(0, 0, 5, 0);
            stockQuantityLabel.SetBinding(VisualElement.BackgroundColorProperty, "StockQuantityColor");

            var stockUmLabel = AddLabel(10, 3, 1, Color.White, FontAttributes.None, 14);
            stockUmLabel.VerticalTextAlignment = TextAlignment.Center;
            stockUmLabel.SetBinding(Label.TextProperty, "StockUmCode");

            var orderedCaptionLabel = AddLabel(11, 1, 1, Color.White, FontAttributes.None, 14);
            orderedCaptionLabel.HorizontalTextAlignment = TextAlignment.Start;
            orderedCaptionLabel.VerticalTextAlignment = TextAlignment.Center;
            orderedCaptionLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            orderedCaptionLabel.Text = "ORDINATO";
            orderedCaptionLabel.Padding = new Thickness(0, 0, 5, 0);

            var orderQuantityLabel = AddLabel(11, 2, 1, Color.White, FontAttributes.None, 14);
            orderQuantityLabel.HorizontalTextAlignment = TextAlignment.End;
            orderQuantityLabel.VerticalTextAlignment = TextAlignment.Center;
            orderQuantityLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            orderQuantityLabel.SetBinding(Label.TextProperty, "OrderQuantityDescription");
            orderQuantityLabel.Padding = new Thickness(0, 0, 5, 0);

            var umLabel = AddLabel(11, 3, 1, Color.White, FontAttributes.None, 14);
            umLabel.VerticalTextAlignment = TextAlignment.Center;
            umLabel.SetBinding(Label.TextProperty, "UmCode");

            var orderQuantitiesLabel = AddLabel(11, 4, 1, Color.White, FontAttributes.None, 14);
            orderQuantitiesLabel.HorizontalTextAlignment = TextAlignment.End;
            orderQuantitiesLabel.VerticalTextAlignment = TextAlignment.Center;
            orderQuantitiesLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            orderQuantitiesLabel.SetBinding(Label.TextProperty, "OrderQuantitiesFormatted");
            orderQuantitiesLabel.Padding = new Thickness(0, 0, 5, 0);

            var deliveredCaptionLabel = AddLabel(12, 1, 1, Color.White, FontAttributes.None, 14);
            deliveredCaptionLabel.HorizontalTextAlignment = TextAlignment.Start;
            deliveredCaptionLabel.VerticalTextAlignment = TextAlignment.Center;
            deliveredCaptionLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            deliveredCaptionLabel.Text = "EVASO";
            deliveredCaptionLabel.Padding = new Thickness(0, 0, 5, 0);

            var deliveryQuantityLabel = AddLabel(12, 2, 1, Color.White, FontAttributes.None, 14);
            deliveryQuantityLabel.HorizontalTextAlignment = TextAlignment.End;
            deliveryQuantityLabel.VerticalTextAlignment = TextAlignment.Center;
            deliveryQuantityLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            deliveryQuantityLabel.SetBinding(Label.TextProperty, "DeliveryQuantityDescription");
            deliveryQuantityLabel.Padding = new Thickness(0, 0, 5, 0);

            var deliveryQuantitiesLabel = AddLabel(12, 4, 1, Color.White, FontAttributes.None, 14);
            deliveryQuantitiesLabel.HorizontalTextAlignment = TextAlignment.End;
            deliveryQuantitiesLabel.VerticalTextAlignment = TextAlignment.Center;
            deliveryQuantitiesLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            deliveryQuantitiesLabel.SetBinding(Label.TextProperty, "DeliveryQuantitiesFormatted");
            deliveryQuantitiesLabel.Padding = new Thickness(0, 0, 5, 0);

            AddSeparator(13);

            var remainingCaptionLabel = AddLabel(14, 1, 1, Color.White, FontAttributes.None, 14);
            remainingCaptionLabel.HorizontalTextAlignment = TextAlignment.Start;
            remainingCaptionLabel.VerticalTextAlignment = TextAlignment.Center;
            remainingCaptionLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            remainingCaptionLabel.Text = "DA EVADERE";
            remainingCaptionLabel.Padding = new Thickness(0, 0, 5, 0);

            var deltaQuantityLabel = AddLabel(14, 2, 1, Color.White, FontAttributes.Bold, 14);
            deltaQuantityLabel.HorizontalTextAlignment = TextAlignment.End;
            deltaQuantityLabel.VerticalTextAlignment = TextAlignment.Center;
            deltaQuantityLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            deltaQuantityLabel.SetBinding(Label.TextProperty, "DeltaQuantityDescription");
            deltaQuantityLabel.Padding = new Thickness(0, 0, 5, 0);

            var deltaQuantitiesLabel = AddLabel(14, 4, 1, Color.White, FontAttributes.Bold, 14);
            deltaQuantitiesLabel.HorizontalTextAlignment = TextAlignment.End;
            deltaQuantitiesLabel.VerticalTextAlignment = TextAlignment.Center;
            deltaQuantitiesLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            deltaQuantitiesLabel.SetBinding(Label.TextProperty, "DeltaQuantitiesFormatted");
            deltaQuantitiesLabel.Padding = new Thickness(0, 0, 5, 0);

            Content = grid;
        }

        /// <summary>
        /// Turns each platform's string value and a double default into one value; casting the
        /// result to double, as the callers do, picks the running platform's entry.
        /// </summary>
        private static OnPlatform<double> CreateOnPlatform(double defaultValue, string androidValue, string iosValue, string uwpValue)
        {
            var onPlatform = new OnPlatform<double> { Default = defaultValue };
            onPlatform.Platforms.Add(new On { Platform = new List<string> { Device.Android }, Value = androidValue });
            onPlatform.Platforms.Add(new On { Platform = new List<string> { Device.iOS }, Value = iosValue });
            onPlatform.Platforms.Add(new On { Platform = new List<string> { Device.UWP }, Value = uwpValue });
            return onPlatform;
        }

        /// <summary>
        /// Builds the numeric input's template; the page is the parent whose resources the
        /// template looks up.
        /// </summary>
        private object LoadNumericInputTemplate()
        {
            return new NumericEntryDesignTemplate { parentValues = new object[] { this } }.LoadDataTemplate();
        }
        #endregion
    }
}
