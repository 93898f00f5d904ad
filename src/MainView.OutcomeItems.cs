/*
 * Builds, in code rather than markup, the controls for outcome entries and their nested
 * sub-outcome entries, each wired to its data by name-based bindings. BuildOutcomeItem returns a
 * bordered two-column card whose right column is an ItemsControl bound to SubOutcomes. Its item
 * template calls BuildSubOutcomeItem, so each outcome card hosts a list of sub-outcome cards. Both
 * methods create fresh controls on every call, so no control is shared between items. Property and
 * command names are resolved at runtime against the DataContext, so a misspelled name causes no
 * compile error.
 */
using System.Text.Json;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using MsBox.Avalonia;
using MsBox.Avalonia.Enums;
namespace EventGenerator_2.Views;

public partial class MainView : UserControl
{
    /// <summary>
    /// Returns a card of fixed height 225 whose buttons and boxes take their commands and values
    /// from whatever DataContext the returned control receives.
    /// </summary>
    private static Control BuildOutcomeItem()
    {
        var removeOutcomeButton = new Button
        {
            Width = 30,
            Height = 30,
            Content = "X",
            FontWeight = FontWeight.Bold,
            Foreground = Brushes.White,
            Background = Brushes.Red,
            VerticalAlignment = VerticalAlignment.Center,
            HorizontalAlignment = HorizontalAlignment.Left
        };
        // The button has no click handler, so clicking does something only if the DataContext
        // exposes a RemoveOutcome command.
        removeOutcomeButton.Bind(Button.CommandProperty, new Binding("RemoveOutcome"));

        var addSubOutcomeButton = new Button
        {
            Height = 50,
            Width = 100,
            HorizontalAlignment = HorizontalAlignment.Center,
            Background = Brushes.DarkGreen,
            Foreground = Brushes.White,
            FontWeight = FontWeight.Bold,
            FontSize = 13
        };
        addSubOutcomeButton.Bind(Button.CommandProperty, new Binding("AddSubOutcome"));
        addSubOutcomeButton.Content = new TextBlock
        {
            Text = "+",
            FontWeight = FontWeight.Bold,
            FontSize = 25,
            VerticalAlignment = VerticalAlignment.Center,
            TextAlignment = TextAlignment.Center
        };

        var buttonNameBox = new TextBox { Watermark = "BUTTON_NAME" };
        // TwoWay with PropertyChanged writes every keystroke to ButtonName instead of waiting for
        // the box to lose focus.
        buttonNameBox.Bind(TextBox.TextProperty, new Binding("ButtonName")
        {
            Mode = BindingMode.TwoWay,
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
        });

        // The negative bottom margin cancels most of the panel's 10-unit spacing, so the label
        // sits close to the box below it.
        var aiLabel = new TextBlock
        {
            Text = "AI:",
            Margin = new Thickness(0, 0, 0, -10)
        };

        // The watermark is only shown while the box is empty and does not set AIChance.
        var aiChanceBox = new TextBox { Watermark = "100" };
        aiChanceBox.Bind(TextBox.TextProperty, new Binding("AIChance")
        {
            Mode = BindingMode.TwoWay,
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
        });

        var leftPanel = new StackPanel
        {
            VerticalAlignment = VerticalAlignment.Stretch,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Spacing = 10,
            Margin = new Thickness(15)
        };
        Grid.SetColumn(leftPanel, 0);
        leftPanel.Children.Add(removeOutcomeButton);
        leftPanel.Children.Add(addSubOutcomeButton);
        leftPanel.Children.Add(buttonNameBox);
        leftPanel.Children.Add(aiLabel);
        leftPanel.Children.Add(aiChanceBox);

        var subOutcomesList = new ItemsControl
        {
            Margin = new Thickness(5),
            BorderBrush = Brushes.LightBlue,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(5),
            Padding = new Thickness(15)
        };
        subOutcomesList.Bind(ItemsControl.ItemsSourceProperty, new Binding("SubOutcomes"));
        ScrollViewer.SetHorizontalScrollBarVisibility(subOutcomesList, ScrollBarVisibility.Disabled);
        // The template ignores its data argument and builds a new control per sub-outcome; the
        // data reaches it through the inherited DataContext.
        subOutcomesList.ItemTemplate = new FuncDataTemplate<object>((_, _) => BuildSubOutcomeItem());

        var scrollViewer = new ScrollViewer { Content = subOutcomesList };
        Grid.SetColumn(scrollViewer, 1);

        // Gives the left panel one third of the width and the sub-outcome list two thirds, e.g.
        // 600 wide splits into 200 and 400.
        var grid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,2*") };
        grid.Children.Add(leftPanel);
        grid.Children.Add(scrollViewer);

        return new Border
        {
            BorderBrush = Brushes.LightBlue,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(5),
            Height = 225,
            Margin = new Thickness(0, 0, 0, 15),
            Child = grid
        };
    }

    /// <summary>
    /// Returns a card of height 80 for one sub-outcome, bound against that sub-outcome's
    /// DataContext.
    /// </summary>
    private static Control BuildSubOutcomeItem()
    {
        var variantBox = new ComboBox { Width = 250 };
        Grid.SetRow(variantBox, 0);
        variantBox.Bind(ItemsControl.ItemsSourceProperty, new Binding("OutcomeVariants"));
        // Choosing an entry writes it to OutcomeVariant; a value is shown as selected only if it
        // is one of the OutcomeVariants items.
        variantBox.Bind(SelectingItemsControl.SelectedItemProperty, new Binding("OutcomeVariant")
        {
            Mode = BindingMode.TwoWay
        });

        var removeSubOutcomeButton = new Button
        {
            Width = 30,
            Height = 30,
            Content = "X",
            FontWeight = FontWeight.Bold,
            Foreground = Brushes.White,
            Background = Brushes.Red,
            VerticalAlignment = VerticalAlignment.Center
        };
        removeSubOutcomeButton.Bind(Button.CommandProperty, new Binding("RemoveSubOutcome"));

        // The fixed 150 spacing places the remove button well to the right of the 250-wide
        // selector.
        var topPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 150
        };
        Grid.SetRow(topPanel, 0);
        topPanel.Children.Add(variantBox);
        topPanel.Children.Add(removeSubOutcomeButton);

        var parameterBox = new TextBox { Watermark = "99, pol, event_id, pol=99..." };
        Grid.SetRow(parameterBox, 1);
        parameterBox.Bind(TextBox.TextProperty, new Binding("OutcomeParametr")
        {
            Mode = BindingMode.TwoWay
        });

        // The tooltip text comes from Mask on the same DataContext, so each parameter box shows
        // its own item's hint.
        var maskTip = new TextBlock();
        maskTip.Bind(TextBlock.TextProperty, new Binding("Mask"));
        maskTip.TextWrapping = TextWrapping.Wrap;
        maskTip.TextAlignment = TextAlignment.Center;
        ToolTip.SetTip(parameterBox, maskTip);

        // Two equal rows hold the selector row and the parameter box. With height 80, 5 padding on
        // each side and a 1-pixel border, each row gets (80 - 10 - 2) / 2 = 34.
        var grid = new Grid { RowDefinitions = new RowDefinitions("*,*") };
        grid.Children.Add(topPanel);
        grid.Children.Add(parameterBox);

        return new Border
        {
            BorderBrush = Brushes.LightBlue,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(5),
            Height = 80,
            Padding = new Thickness(5),
            Margin = new Thickness(0, 0, 0, 5),
            Child = grid
        };
    }
}
