/*
 * Builds the visual used for each button entry: a maroon, inset-shadowed border holding a
 * multi-line, centered text box. The text box's watermark shows the item's ButtonName, and its
 * text edits ButtonText in both directions. The static template calls the builder each time it
 * builds an item, so no two items share controls or the focus style.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;

namespace EventGenerator_2.Views
{
    public partial class MainView : UserControl
    {
        public static readonly FuncDataTemplate<object> ButtonItemTemplate =
            new FuncDataTemplate<object>((_, _) => BuildButtonItem());

        private static Control BuildButtonItem()
        {
            var textBox = new TextBox
            {
                BorderThickness = new Thickness(0),
                CornerRadius = new CornerRadius(0),
                TextWrapping = TextWrapping.Wrap,
                AcceptsReturn = true,
                Foreground = Brushes.White,
                Background = Brushes.Transparent,
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                TextAlignment = TextAlignment.Center
            };

            // When ButtonName is null, the watermark falls back to the literal "NaN".
            textBox.Bind(TextBox.WatermarkProperty, new Binding("ButtonName")
            {
                TargetNullValue = "NaN",
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });

            // With the PropertyChanged trigger, each keystroke writes straight back to ButtonText
            // rather than waiting for focus to leave.
            textBox.Bind(TextBox.TextProperty, new Binding("ButtonText")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });

            // Targets the Border inside the TextBox's template only while it is focused, keeping
            // it transparent so the maroon outer border stays visible during editing.
            var focusStyle = new Style(x => x.OfType<TextBox>().Class(":focus").Template().OfType<Border>());
            focusStyle.Setters.Add(new Setter(Border.BackgroundProperty, Brushes.Transparent));
            focusStyle.Setters.Add(new Setter(Border.CornerRadiusProperty, new CornerRadius(2)));
            textBox.Styles.Add(focusStyle);

            return new Border
            {
                MinHeight = 35,
                Margin = new Thickness(5, 10, 5, 2.5),
                Background = Brushes.Maroon,
                BorderBrush = Brushes.Sienna,
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(0),
                BoxShadow = BoxShadows.Parse("inset 0 0 55 10 Black"),
                Child = textBox
            };
        }
    }
}
