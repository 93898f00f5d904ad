/*
 * Holds the window's state: an on-top flag that raises change notifications, and the trigger and
 * outcome lists. Each add method hands the new item its own list so the item can later remove
 * itself.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace EventGenerator_2.ViewModels
{
    public class MainViewModel : ObservableObject
    {
        private bool _isOnTop;

        public bool IsOnTop
        {
            get => _isOnTop;
            set => SetProperty(ref _isOnTop, value);
        }

        public ObservableCollection<Trigger> Triggers { get; } = new();

        public ObservableCollection<Outcome> Outcomes { get; } = new();

        public void AddTrigger() => Triggers.Add(new Trigger(Triggers));

        public void AddOutcome() => Outcomes.Add(new Outcome(Outcomes));
    }
}
