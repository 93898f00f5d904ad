/*
 * Creates the main window and assigns a new MainViewModel as its data context.
 */
using Avalonia.Controls;
using EventGenerator_2.ViewModels;

namespace EventGenerator_2.Views
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MainViewModel();
        }
    }
}
