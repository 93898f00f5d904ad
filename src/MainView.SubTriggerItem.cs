/*
 * Builds in code the controls for one sub-trigger entry: a bordered grid of three rows whose
 * bindings all resolve by name against the data context that the returned border receives. The top
 * row holds a logic selector and a remove button, the middle row a variant selector, and the
 * bottom row a parameter text box whose tooltip shows the bound Mask text. Each call creates a new
 * control tree.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace EventGenerator_2.Views;

public partial class MainView : UserControl
{
    /// <summary>
    /// The method is static and reads no instance state, so every binding below has no explicit
    /// source and shows nothing until a DataContext is set.
    /// </summary>
    private static Control BuildSubTriggerItem()
    {
        var border = new Border
        {
            BorderBrush = Brushes.LightBlue,
            BorderThickness = new Thickness(1, 1, 1, 1),
            CornerRadius = new CornerRadius(5, 5, 5, 5),
            Height = 125,
            Padding = new Thickness(5, 5, 5, 5),
            Margin = new Thickness(0, 0, 0, 5)
        };

        var grid = new Grid();
        border.Child = grid;
        // The three star rows share the height equally: 125 minus 2 for the border and 10 for the
        // padding leaves 113, or about 37.7 per row.
        grid.RowDefinitions = new RowDefinitions
        {
            new RowDefinition(new GridLength(1, GridUnitType.Star)),
            new RowDefinition(new GridLength(1, GridUnitType.Star)),
            new RowDefinition(new GridLength(1, GridUnitType.Star))
        };

        // первая строка: логика связи и кнопка удаления
        var headerPanel = new StackPanel
        {
            Spacing = 50,
            HorizontalAlignment = HorizontalAlignment.Right,
            Orientation = Orientation.Horizontal
        };
        grid.Children.Add(headerPanel);
        Grid.SetRow(headerPanel, 0);

        var logicComboBox = new ComboBox();
        headerPanel.Children.Add(logicComboBox);
        logicComboBox.Bind(ItemsControl.ItemsSourceProperty, new Binding("TriggerLogic"));
        logicComboBox.Width = 150;
        // Logic is bound by position, not by item, so its value must follow the order of the
        // TriggerLogic list.
        logicComboBox.Bind(SelectingItemsControl.SelectedIndexProperty,
            new Binding("Logic") { Mode = BindingMode.TwoWay });

        var removeButton = new Button
        {
            Width = 30,
            Height = 30,
            Margin = new Thickness(0, -5, 0, 0),
            Content = "X",
            FontWeight = FontWeight.Bold,
            Foreground = Brushes.White,
            Background = Brushes.Red,
            VerticalAlignment = VerticalAlignment.Center
        };
        headerPanel.Children.Add(removeButton);
        // The button has no click handler, so removal happens only through the RemoveSubTrigger
        // command.
        removeButton.Bind(Button.CommandProperty, new Binding("RemoveSubTrigger"));

        // вторая строка: вариант триггера
        var variantPanel = new StackPanel();
        grid.Children.Add(variantPanel);
        Grid.SetRow(variantPanel, 1);
        variantPanel.Orientation = Orientation.Horizontal;
        variantPanel.Spacing = 25;

        var variantComboBox = new ComboBox();
        variantPanel.Children.Add(variantComboBox);
        variantComboBox.Width = 250;
        variantComboBox.Bind(ItemsControl.ItemsSourceProperty, new Binding("TriggerVariants"));
        // This box is bound by item, so TriggerVariant must equal an entry of TriggerVariants for
        // the selection to show.
        variantComboBox.Bind(SelectingItemsControl.SelectedItemProperty,
            new Binding("TriggerVariant") { Mode = BindingMode.TwoWay });

        // третья строка: параметры триггера
        var parameterTextBox = new TextBox();
        grid.Children.Add(parameterTextBox);
        Grid.SetRow(parameterTextBox, 2);
        parameterTextBox.Watermark = "99, pol, event_id, pol=99...";
        parameterTextBox.Bind(TextBox.TextProperty,
            new Binding("TriggerParametr") { Mode = BindingMode.TwoWay });

        var maskTip = new TextBlock();
        ToolTip.SetTip(parameterTextBox, maskTip);
        maskTip.Bind(TextBlock.TextProperty, new Binding("Mask"));
        maskTip.TextWrapping = TextWrapping.WrapWithOverflow;
        maskTip.TextAlignment = TextAlignment.Center;

        // Returning the border keeps its fixed height and the 5-unit bottom margin that separates
        // stacked entries.
        return border;
    }
}
