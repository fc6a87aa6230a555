/*
 * Code-behind for the data view; a TextBlock Loaded handler can rebind the text block to its
 * parent GridViewCell.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows;

namespace DynamicColumns.Views
{
    public partial class DataView : UserControl
    {
        public DataView()
        {
            InitializeComponent();
        }

        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            var cell = (sender as TextBlock).DataContext as GridViewCell;
            var value = cell.Value;
        }

        private void TextBlock_Loaded_1(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            // Yields null when the parent isn't a GridViewCell, which clears the text block's
            // DataContext.
            textBlock.DataContext = textBlock.Parent as GridViewCell;
        }
    }
}
