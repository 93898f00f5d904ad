using System.Collections.ObjectModel;

namespace EventGenerator_2.ViewModels
{
    public class Trigger
    {
        private readonly ObservableCollection<Trigger> _triggers;

        public Trigger(ObservableCollection<Trigger> triggers) => _triggers = triggers;

        public ObservableCollection<SubTrigger> SubTriggers { get; } = new();

        // Logic is a position in these options, so their order decides what a stored Logic means.
        public string[] TriggerLogic { get; } = { "AND", "OR" };

        public int Logic { get; set; }

        public void RemoveTrigger() => _triggers.Remove(this);

        public void AddSubTrigger() => SubTriggers.Add(new SubTrigger(this));
    }
}
