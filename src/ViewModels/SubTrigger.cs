/*
 * One condition of a trigger: a kind from a fixed set, a parameter with a format hint, and its own
 * Logic index into the parent trigger's options. Changing the kind re-announces Mask, and removal
 * goes through the parent's SubTriggers list.
 */
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace EventGenerator_2.ViewModels
{
    public class SubTrigger : ObservableObject
    {
        // The kinds of trigger, each with the format hint of its parameter.
        private static readonly Dictionary<string, string> Masks = new()
        {
            ["Country"] = "Tag: the country that gets the event, e.g. pol",
            ["Year"] = "Number: the event can fire from this year on, e.g. 1936",
            ["Stability"] = "Number: the stability, in percent, is at least this, e.g. 99",
            ["Event happened"] = "Event id: this event has fired before, e.g. pol_events.1",
            ["Relations"] = "Tag=number: relations with that country are at least the number, e.g. pol=99"
        };

        private readonly Trigger _trigger;
        private string? _triggerVariant;

        public SubTrigger(Trigger trigger) => _trigger = trigger;

        /// <summary>
        /// Shares the parent's array, so this Logic indexes the same options as the trigger's own
        /// Logic; for example, 1 means "OR".
        /// </summary>
        public string[] TriggerLogic => _trigger.TriggerLogic;

        /// <summary>
        /// Plain auto-property with no change notification.
        /// </summary>
        public int Logic { get; set; }

        public IEnumerable<string> TriggerVariants => Masks.Keys;

        public string? TriggerVariant
        {
            get => _triggerVariant;
            set
            {
                // Mask is re-announced only when the kind actually changes.
                if (SetProperty(ref _triggerVariant, value))
                    OnPropertyChanged(nameof(Mask));
            }
        }

        public string? TriggerParametr { get; set; }

        /// <summary>
        /// A kind outside the Masks keys would throw; TriggerVariants offers exactly those keys.
        /// </summary>
        public string Mask => TriggerVariant is null ? "Pick a kind of trigger" : Masks[TriggerVariant];

        public void RemoveSubTrigger() => _trigger.SubTriggers.Remove(this);
    }
}
