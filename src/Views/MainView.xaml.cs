/*
 * User control whose content comes entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace DynamicColumns.Views
{
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
