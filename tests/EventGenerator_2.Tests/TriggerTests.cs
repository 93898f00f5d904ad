/*
 * Tests the trigger editor: in a headless window, adding triggers and sub-triggers, the hint
 * tooltip, the AND/OR picker and removal by X; and on the view model alone, that Mask prompts
 * until a kind is picked, then gives a distinct hint for each kind.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using EventGenerator_2.ViewModels;
using Xunit;
using static EventGenerator_2.Tests.TestApp;

namespace EventGenerator_2.Tests
{
    public class TriggerTests
    {
        [AvaloniaFact]
        public void TriggerCardsTakeSubTriggersAndEachXRemovesItsOwnCard()
        {
            var view = Open(out var window);
            var model = (MainViewModel)window.DataContext!;
            Click(view, "Add");
            Click(view, "Add");
            var triggers = List(view, model.Triggers);
            Assert.Equal(2, triggers.ItemCount);

            var card = Card(triggers, 0);
            Click(card, "+");
            Click(card, "+");
            var subTriggers = List(card, model.Triggers[0].SubTriggers);
            Assert.Equal(2, subTriggers.ItemCount);

            var subCard = Card(subTriggers, 1);
            var tip = Tip(subCard);
            Assert.Equal("Pick a kind of trigger", tip.Text);
            // The second combo box picks the kind; index 4 is Relations, whose hint contains
            // pol=99.
            All<ComboBox>(subCard)[1].SelectedIndex = 4;
            Assert.Contains("pol=99", tip.Text);
            // The first combo box is the AND/OR picker; index 1 stores Logic 1, which is OR.
            All<ComboBox>(subCard)[0].SelectedIndex = 1;
            Assert.Equal(1, model.Triggers[0].SubTriggers[1].Logic);

            var kept = model.Triggers[0].SubTriggers[0];
            Click(subCard, "X");
            Assert.Equal(new[] { kept }, model.Triggers[0].SubTriggers);

            var second = model.Triggers[1];
            // Click takes the first X inside card, and the assertion shows it is the trigger's
            // own, not its remaining sub-trigger's.
            Click(card, "X");
            Assert.Equal(new[] { second }, model.Triggers);
        }

        [AvaloniaFact]
        public void MaskIsAPromptUntilAKindIsPickedThenThatKindsHint()
        {
            var subTrigger = new SubTrigger(new Trigger(new()));
            Assert.Equal("Pick a kind of trigger", subTrigger.Mask);

            var hints = subTrigger.TriggerVariants.Select(kind =>
            {
                subTrigger.TriggerVariant = kind;
                return subTrigger.Mask;
            }).ToList();
            // Equal counts mean no two kinds share a hint.
            Assert.Equal(hints.Count, hints.Distinct().Count());
            Assert.DoesNotContain("Pick a kind of trigger", hints);
        }
    }
}
