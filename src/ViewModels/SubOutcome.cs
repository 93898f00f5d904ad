/*
 * One line of an outcome: a kind picked from a fixed set and a free-text parameter, with a format
 * hint for that parameter. Changing the kind also announces Mask, so anything bound to the hint
 * refreshes; removal goes through the parent outcome's SubOutcomes list.
 */
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace EventGenerator_2.ViewModels
{
    public class SubOutcome : ObservableObject
    {
        // The kinds of outcome, each with the format hint of its parameter.
        private static readonly Dictionary<string, string> Masks = new()
        {
            ["Money"] = "Number: money given, negative to take it, e.g. 99",
            ["Stability"] = "Number: the change of stability, in percent, e.g. -5",
            ["Declare war"] = "Tag: the country that war is declared on, e.g. pol",
            ["Fire event"] = "Event id: the event that fires next, e.g. pol_events.2",
            ["Relations"] = "Tag=number: relations with that country change by the number, e.g. pol=99"
        };

        private readonly Outcome _outcome;
        private string? _outcomeVariant;

        public SubOutcome(Outcome outcome) => _outcome = outcome;

        public IEnumerable<string> OutcomeVariants => Masks.Keys;

        public string? OutcomeVariant
        {
            get => _outcomeVariant;
            set
            {
                // SetProperty returns false for an unchanged value, so Mask is announced only on a
                // real change.
                if (SetProperty(ref _outcomeVariant, value))
                    OnPropertyChanged(nameof(Mask));
            }
        }

        /// <summary>
        /// Plain auto-property: setting it raises no change notification.
        /// </summary>
        public string? OutcomeParametr { get; set; }

        /// <summary>
        /// A kind outside the Masks keys would throw here; OutcomeVariants offers exactly those
        /// keys.
        /// </summary>
        public string Mask => OutcomeVariant is null ? "Pick a kind of outcome" : Masks[OutcomeVariant];

        public void RemoveSubOutcome() => _outcome.SubOutcomes.Remove(this);
    }
}
