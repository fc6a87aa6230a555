/*
 * Picks a cell's DataTemplate by column precision. The cell's column UniqueName finds its
 * ColumnMetadata in DataCreator, and that metadata's Precision selects the first
 * ColumnDataTemplate with an equal ColumnPrecision. If the container isn't a GridViewCell, no
 * metadata matches, or no template has that precision, the base selector's result is returned.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DynamicColumns.Data;
using Telerik.Windows.Controls.GridView;
using System.Linq;
using Telerik.Windows.Controls;

namespace DynamicColumns.Attached
{
    public class TemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Callers add entries to this exposed list; entries are matched in order, so with
        /// duplicate precisions the earlier entry wins.
        /// </summary>
        private List<ColumnDataTemplate> columnDataTemplates =
            new List<ColumnDataTemplate>();

        public List<ColumnDataTemplate> ColumnDataTemplates
        {
            get { return columnDataTemplates; }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var dataTemplate = base.SelectTemplate(item, container);
            var gridViewCell = container as GridViewCell;
            if (gridViewCell != null && gridViewCell.Column != null)
            {
                var columnMetadata = DataCreator.ColumnMetadatas.FirstOrDefault(
                    c => c.Name == gridViewCell.Column.UniqueName);
                if (columnMetadata != null)
                {
                    var columnDataTemplate = ColumnDataTemplates.FirstOrDefault(
                        c => c.ColumnPrecision == columnMetadata.Precision);
                    if (columnDataTemplate != null)
                    {
                        dataTemplate = columnDataTemplate.DataTemplate;
                    }
                }
            }

            return dataTemplate;
        }
    }
}
