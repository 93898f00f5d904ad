/*
 * Builds the list item visuals for this view in code. The constructor gives TriggerList and
 * OutcomeList templates that call builder methods for each item, and the trigger builder nests a
 * second templated list for sub-triggers. No binding names a source, so each one resolves against
 * the item the list sets as that tree's data context, and commands and values act on that single
 * item.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace EventGenerator_2.Views
{
    public partial class MainView : UserControl
    {
        public MainView()
        {
            // InitializeComponent must run first so that TriggerList and OutcomeList exist before
            // their templates are assigned.
            InitializeComponent();
            // The lambda ignores the item and the scope, so every item gets a fresh, identical
            // tree that reaches its item only through the data context.
            TriggerList.ItemTemplate = new FuncDataTemplate<object>((_, _) => BuildTriggerItem());
            OutcomeList.ItemTemplate = new FuncDataTemplate<object>((_, _) => BuildOutcomeItem());
        }

        /// <summary>
        /// Each call builds a new tree and shares no controls with other calls, because a control
        /// can have only one parent.
        /// </summary>
        private static Control BuildTriggerItem()
        {
            var border = new Border
            {
                BorderBrush = Brushes.LightBlue,
                BorderThickness = new Thickness(1, 1, 1, 1),
                CornerRadius = new CornerRadius(5, 5, 5, 5),
                Height = 200,
                Margin = new Thickness(0, 0, 0, 10)
            };

            // Star widths split the card one to two: at 600 pixels wide, the button column gets
            // 200 and the sub-trigger column gets 400.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions
                {
                    new ColumnDefinition(1, GridUnitType.Star),
                    new ColumnDefinition(2, GridUnitType.Star)
                }
            };
            border.Child = grid;

            var buttonPanel = new StackPanel
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(15, 15, 15, 15),
                Spacing = 25
            };
            Grid.SetColumn(buttonPanel, 0);
            grid.Children.Add(buttonPanel);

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
            // The command name is looked up on the trigger item itself, so each card's button acts
            // on its own trigger.
            removeButton.Bind(Button.CommandProperty, new Binding("RemoveTrigger"));
            buttonPanel.Children.Add(removeButton);

            var addButton = new Button
            {
                Height = 50,
                Width = 100,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            addButton.Bind(Button.CommandProperty, new Binding("AddSubTrigger"));
            addButton.Foreground = Brushes.White;
            addButton.FontWeight = FontWeight.Bold;
            addButton.Background = Brushes.DarkGreen;
            addButton.Content = new TextBlock
            {
                Text = "+",
                FontWeight = FontWeight.Bold,
                FontSize = 25,
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            buttonPanel.Children.Add(addButton);

            var logicComboBox = new ComboBox { Width = 150 };
            logicComboBox.Bind(ItemsControl.ItemsSourceProperty, new Binding("TriggerLogic"));
            // The binding is two-way on SelectedIndex, so Logic holds a position in TriggerLogic
            // rather than the option; choosing the second entry writes 1.
            logicComboBox.Bind(SelectingItemsControl.SelectedIndexProperty, new Binding("Logic") { Mode = BindingMode.TwoWay });
            logicComboBox.HorizontalAlignment = HorizontalAlignment.Center;
            buttonPanel.Children.Add(logicComboBox);

            // The card's height is fixed at 200, so a long sub-trigger list scrolls here instead
            // of growing the card.
            var scrollViewer = new ScrollViewer();
            Grid.SetColumn(scrollViewer, 1);
            grid.Children.Add(scrollViewer);

            var subTriggerList = new ItemsControl
            {
                Margin = new Thickness(5, 5, 5, 5),
                BorderBrush = Brushes.LightBlue,
                BorderThickness = new Thickness(1, 1, 1, 1),
                CornerRadius = new CornerRadius(5, 5, 5, 5),
                Padding = new Thickness(15, 15, 15, 15)
            };
            scrollViewer.Content = subTriggerList;
            subTriggerList.Bind(ItemsControl.ItemsSourceProperty, new Binding("SubTriggers"));
            ScrollViewer.SetHorizontalScrollBarVisibility(subTriggerList, ScrollBarVisibility.Disabled);
            // Bindings in this template resolve against each sub-trigger, not against the parent
            // trigger.
            subTriggerList.ItemTemplate = new FuncDataTemplate<object>((_, _) => BuildSubTriggerItem());

            return border;
        }
    }
}
