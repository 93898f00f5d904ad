/*
 * Checks in a headless window that the title is set and that its single checkbox turns the
 * window's Topmost on and off as it is checked and cleared.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Xunit;
using static EventGenerator_2.Tests.TestApp;

namespace EventGenerator_2.Tests
{
    public class MainWindowTests
    {
        [AvaloniaFact]
        public void OnTopBoxPutsTheWindowOnTop()
        {
            var view = Open(out var window);
            var onTop = Assert.Single(All<CheckBox>(view));
            Assert.Equal("Event Generator", window.Title);
            Assert.False(window.Topmost);

            onTop.IsChecked = true;
            Assert.True(window.Topmost);

            onTop.IsChecked = false;
            Assert.False(window.Topmost);
        }
    }
}
