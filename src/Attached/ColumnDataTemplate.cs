/*
 * Pairs a cell DataTemplate with the column precision it renders.
 */
using System.Windows;

namespace DynamicColumns.Attached
{
    public class ColumnDataTemplate
    {
        public DataTemplate DataTemplate { get; set; }
        public int ColumnPrecision { get; set; }
    }
}
