/*
 * Drives the outcome editor as a user would in a headless window: outcome cards and their
 * sub-outcome lines, the hint tooltip, removal by X, and the buttons tab that mirrors each
 * outcome. A second test checks AIChance parsing on the view model alone.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Headless.XUnit;
using EventGenerator_2.ViewModels;
using Xunit;
using static EventGenerator_2.Tests.TestApp;

namespace EventGenerator_2.Tests
{
    public class OutcomeTests
    {
        [AvaloniaFact]
        public void OutcomeCardsFeedTheButtonsTabAndEachXRemovesItsOwnCard()
        {
            var view = Open(out var window);
            var model = (MainViewModel)window.DataContext!;
            var tabs = All<TabControl>(view).Single();
            // Index 1 shows the outcomes tab, where the Add clicks below find their button.
            tabs.SelectedIndex = 1;
            Click(view, "Add");
            Click(view, "Add");
            var outcomes = List(view, model.Outcomes);
            Assert.Equal(2, outcomes.ItemCount);

            var card = Card(outcomes, 0);
            var boxes = All<TextBox>(card);
            boxes[0].Text = "Accept";
            boxes[1].Text = "abc";
            // "abc" is not a whole number, so the AIChance setter throws and the box shows a
            // validation error instead of storing it.
            Assert.True(DataValidationErrors.GetHasErrors(boxes[1]));

            Click(card, "+");
            Click(card, "+");
            var subOutcomes = List(card, model.Outcomes[0].SubOutcomes);
            var subCard = Card(subOutcomes, 1);
            var tip = Tip(subCard);
            Assert.Equal("Pick a kind of outcome", tip.Text);
            // Index 4 is the fifth kind, Relations in the Masks order, whose hint contains pol=99;
            // the open tooltip updates through the Mask notification.
            All<ComboBox>(subCard)[0].SelectedIndex = 4;
            Assert.Contains("pol=99", tip.Text);

            var kept = model.Outcomes[0].SubOutcomes[0];
            Click(subCard, "X");
            Assert.Equal(new[] { kept }, model.Outcomes[0].SubOutcomes);

            tabs.SelectedIndex = 2;
            var buttons = All<TextBox>(List(view, model.Outcomes));
            // The second outcome has no button name yet, so its box shows the fallback placeholder
            // NaN.
            Assert.Equal(new[] { "Accept", "NaN" }, buttons.Select(b => b.PlaceholderText));
            model.Outcomes[1].ButtonName = "Refuse";
            // The placeholder follows ButtonName, so a model change shows up without touching the
            // view.
            Assert.Equal("Refuse", buttons[1].PlaceholderText);
            buttons[0].Text = "We accept";
            Assert.Equal("We accept", model.Outcomes[0].ButtonText);

            tabs.SelectedIndex = 1;
            var second = model.Outcomes[1];
            // Card 0 is the first outcome, so only the second one must remain.
            Click(Card(List(view, model.Outcomes), 0), "X");
            Assert.Equal(new[] { second }, model.Outcomes);
        }

        [AvaloniaFact]
        public void AIChanceKeepsWholeNumbersFrom0To100AndAnEmptyBoxClearsIt()
        {
            var outcome = new Outcome(new());
            outcome.AIChance = "75";
            Assert.Equal("75", outcome.AIChance);

            // Not a number, below 0 and above 100: each throws and leaves 75 in place.
            foreach (var bad in new[] { "abc", "-1", "101" })
            {
                Assert.Throws<DataValidationException>(() => outcome.AIChance = bad);
                Assert.Equal("75", outcome.AIChance);
            }

            // An empty box clears the chance rather than counting as an error.
            outcome.AIChance = "";
            Assert.Null(outcome.AIChance);
        }
    }
}
