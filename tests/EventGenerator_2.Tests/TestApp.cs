using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Threading;
using Avalonia.VisualTree;
using EventGenerator_2;
using EventGenerator_2.Tests;
using EventGenerator_2.Views;

[assembly: AvaloniaTestApplication(typeof(TestApp))]

namespace EventGenerator_2.Tests
{
    // The real App on the headless platform, and the steps a user takes in the real window.
    public static class TestApp
    {
        public static AppBuilder BuildAvaloniaApp() =>
            AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

        public static MainView Open(out MainWindow window)
        {
            window = new MainWindow();
            window.Show();
            return (MainView)window.Content!;
        }

        public static T[] All<T>(Control root) where T : Control
        {
            Dispatcher.UIThread.RunJobs();
            root.UpdateLayout();
            return root.GetVisualDescendants().OfType<T>().ToArray();
        }

        // Finds a button by its text ("X", "+", "Add") and runs the command that a click runs.
        public static void Click(Control root, string text) =>
            All<Button>(root).First(b => (b.Content as TextBlock)?.Text == text || b.Content as string == text)
                .Command!.Execute(null);

        // The list of cards that shows these items.
        public static ItemsControl List(Control root, object items) =>
            All<ItemsControl>(root).Single(i => i.ItemsSource == items);

        // Opens the tooltip of a card's parameter box, as the pointer resting on it does; the
        // tooltip shows the Mask of the card's item.
        public static TextBlock Tip(Control card)
        {
            var box = All<TextBox>(card).Single(t => ToolTip.GetTip(t) is TextBlock);
            ToolTip.SetIsOpen(box, true);
            return (TextBlock)ToolTip.GetTip(box)!;
        }

        public static Control Card(ItemsControl list, int index) =>
            (Control)list.ContainerFromIndex(index)!;
    }
}
