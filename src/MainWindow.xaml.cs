/*
 * Shows the main window with a new MainViewModel as the data context for its bindings.
 */
using System.Windows;
using DynamicColumns.ViewModels;

namespace DynamicColumns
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
