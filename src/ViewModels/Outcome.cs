using System.Collections.ObjectModel;
using Avalonia.Data;
using CommunityToolkit.Mvvm.ComponentModel;

namespace EventGenerator_2.ViewModels
{
    public class Outcome : ObservableObject
    {
        private readonly ObservableCollection<Outcome> _outcomes;
        private string? _buttonName;
        private string? _buttonText;
        private int? _aiChance;

        public Outcome(ObservableCollection<Outcome> outcomes) => _outcomes = outcomes;

        public ObservableCollection<SubOutcome> SubOutcomes { get; } = new();

        public string? ButtonName
        {
            get => _buttonName;
            set => SetProperty(ref _buttonName, value);
        }

        public string? ButtonText
        {
            get => _buttonText;
            set => SetProperty(ref _buttonText, value);
        }

        // The chance that the AI takes this outcome, bound as the box's text: a whole number from
        // 0 to 100 is kept, an empty box clears it, and other text throws, so the box shows the
        // error and the last good chance stays.
        public string? AIChance
        {
            get => _aiChance?.ToString();
            set
            {
                if (string.IsNullOrEmpty(value))
                    _aiChance = null;
                else if (int.TryParse(value, out var chance) && chance is >= 0 and <= 100)
                    _aiChance = chance;
                else
                    throw new DataValidationException("The AI chance is a whole number from 0 to 100.");
            }
        }

        public void RemoveOutcome() => _outcomes.Remove(this);

        public void AddSubOutcome() => SubOutcomes.Add(new SubOutcome(this));
    }
}
