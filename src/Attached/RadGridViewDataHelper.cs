/*
 * An instance attached to a RadGridView hooks the grid's AutoGeneratingColumn event so that each
 * generated column gets its header from DataCreator.ColumnMetadatas and its cell template selector
 * from the helper's TemplateSelector. Setting the attached Helper value runs HelperChanged, which
 * unhooks the previous helper and calls Initialize on the new one. Columns are matched to metadata
 * by comparing the column's UniqueName with ColumnMetadata.Name. DataCreator.Create must have
 * built the metadata before columns are generated, because the header lookup reads that list.
 */
using System.Windows;
using DynamicColumns.Data;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace DynamicColumns.Attached
{
    public class RadGridViewDataHelper : DependencyObject
    {
        private RadGridView radGridView;

        /// <summary>
        /// The selector is read when each column is generated, so columns generated earlier keep
        /// the selector they got at that time.
        /// </summary>
        public static readonly DependencyProperty TemplateSelectorProperty =
            DependencyProperty.Register("TemplateSelector",
                                        typeof(TemplateSelector),
                                        typeof(RadGridViewDataHelper),
                                        new PropertyMetadata(TemplateSelectorChanged));

        public static readonly DependencyProperty HelperProperty =
            DependencyProperty.RegisterAttached("Helper",
                                                typeof(RadGridViewDataHelper),
                                                typeof(RadGridView),
                                                new PropertyMetadata(HelperChanged));

        private static void TemplateSelectorChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
        }

        public static void SetHelper(RadGridView radGridView, RadGridViewDataHelper value)
        {
            radGridView.SetValue(HelperProperty, value);
        }

        public static RadGridViewDataHelper GetHelper(RadGridView itemsControl)
        {
            return (RadGridViewDataHelper)itemsControl.GetValue(HelperProperty);
        }

        public TemplateSelector TemplateSelector
        {
            get { return GetValue(TemplateSelectorProperty) as TemplateSelector; }
            set { SetValue(TemplateSelectorProperty, value); }
        }

        private static void HelperChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // A replaced or cleared helper stops handling the grid's column generation; a new
            // helper takes it over.
            if (d is RadGridView && e.OldValue is RadGridViewDataHelper)
            {
                ((RadGridView) d).AutoGeneratingColumn -= ((RadGridViewDataHelper) e.OldValue).RadGridView_AutoGeneratingColumn;
            }
            // A target that is not a grid, or a null new value, is ignored here, so clearing the
            // property only unhooks the old helper.
            if (d is RadGridView && e.NewValue is RadGridViewDataHelper)
            {
                var helper = (RadGridViewDataHelper) e.NewValue;
                helper.Initialize((RadGridView) d);
            }
        }

        private void RadGridView_AutoGeneratingColumn(object sender,
            Telerik.Windows.Controls.GridViewAutoGeneratingColumnEventArgs e)
        {
            // The sender check skips all work when the event comes from anything other than a
            // RadGridView.
            var grid = sender as RadGridView;
            if (grid != null)
            {
                InitializeColumnHeader(e.Column);
                InitializeCellTemplate(e.Column);
            }
        }

        /// <summary>
        /// The metadata's Alias becomes the header; for example, column Column3 with precision 2
        /// gets the header "Column #3, Precision 2". A column with no matching metadata keeps its
        /// default header.
        /// </summary>
        private void InitializeColumnHeader(GridViewColumn gridViewColumn)
        {
            var columnMetadata = DataCreator.ColumnMetadatas.FirstOrDefault(
                c => c.Name == gridViewColumn.UniqueName);
            if (columnMetadata != null)
            {
                gridViewColumn.Header = columnMetadata.Alias;
            }
        }

        private void InitializeCellTemplate(GridViewColumn gridViewColumn)
        {
            // Every column generated by this helper shares the same selector instance.
            gridViewColumn.CellTemplateSelector = TemplateSelector;
        }

        private void Initialize(RadGridView radGridView)
        {
            this.radGridView = radGridView;
            this.radGridView.AutoGeneratingColumn += RadGridView_AutoGeneratingColumn;
        }
    }
}
