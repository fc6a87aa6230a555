// Stand-in for Telerik's RadGridView (Telerik.Windows.Controls), which no registry here serves.
// Only the members that src/ uses: it generates columns from its items, raises
// AutoGeneratingColumn for each, and lays the headers and cells out in a plain Grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Telerik.Windows.Controls.GridView;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]

namespace Telerik.Windows.Controls
{
    public class RadGridView : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource",
                                        typeof(object),
                                        typeof(RadGridView),
                                        new PropertyMetadata(ItemsSourceChanged));

        private readonly List<GridViewColumn> generatedColumns = new List<GridViewColumn>();
        private bool generating;

        public RadGridView()
        {
            AutoGenerateColumns = true;
            ShowColumnHeaders = true;
            Columns = new ObservableCollection<GridViewColumn>();
            Columns.CollectionChanged += ItemsOrColumnsChanged;
        }

        public event EventHandler<GridViewAutoGeneratingColumnEventArgs> AutoGeneratingColumn;

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public ObservableCollection<GridViewColumn> Columns { get; private set; }

        public bool AutoGenerateColumns { get; set; }

        public bool ShowColumnHeaders { get; set; }

        /// <summary>
        /// Kept for the XAML that sets it; the stand-in draws no row indicator.
        /// </summary>
        public Visibility RowIndicatorVisibility { get; set; }

        public Style ColumnHeaderStyle { get; set; }

        /// <summary>
        /// The rows: a DataTable (any IListSource) through its list, anything else as an IList.
        /// </summary>
        private IList Items
        {
            get
            {
                var listSource = ItemsSource as IListSource;
                return listSource != null ? listSource.GetList() : ItemsSource as IList;
            }
        }

        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (RadGridView) d;
            var oldItems = e.OldValue as INotifyCollectionChanged;
            if (oldItems != null)
            {
                oldItems.CollectionChanged -= grid.ItemsOrColumnsChanged;
            }

            // Only a source that implements INotifyCollectionChanged is watched, so rows added to
            // a bound DataTable, whose list reports changes through IBindingList instead, show up
            // only when ItemsSource is set again or Columns changes in this stub, unlike
            // RadGridView, which tracks such changes itself.
            var newItems = e.NewValue as INotifyCollectionChanged;
            if (newItems != null)
            {
                newItems.CollectionChanged += grid.ItemsOrColumnsChanged;
            }

            if (grid.AutoGenerateColumns)
            {
                grid.GenerateColumns();
            }

            grid.Layout();
        }

        private void ItemsOrColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!generating)
            {
                Layout();
            }
        }

        /// <summary>
        /// Replaces the columns generated before with one per field of the items. A typed list
        /// (a DataTable's) names its fields even with no rows; otherwise the first item does.
        /// </summary>
        private void GenerateColumns()
        {
            generating = true;
            foreach (var column in generatedColumns)
            {
                Columns.Remove(column);
            }

            generatedColumns.Clear();
            var items = Items;
            var typedList = items as ITypedList;
            var fields = typedList != null ? typedList.GetItemProperties(null)
                : items != null && items.Count > 0 ? TypeDescriptor.GetProperties(items[0])
                : PropertyDescriptorCollection.Empty;
            foreach (PropertyDescriptor field in fields)
            {
                var column = new GridViewDataColumn
                                 {
                                     UniqueName = field.Name,
                                     Header = field.Name,
                                     DataMemberBinding = new Binding(field.Name)
                                 };
                if (AutoGeneratingColumn != null)
                {
                    AutoGeneratingColumn(this, new GridViewAutoGeneratingColumnEventArgs(column));
                }

                generatedColumns.Add(column);
                Columns.Add(column);
            }

            generating = false;
        }

        /// <summary>
        /// Builds a header row (when ShowColumnHeaders) and one row of cells per item.
        /// </summary>
        private void Layout()
        {
            // Each change throws the whole Grid away and builds an element for every cell of every
            // row at once, unlike RadGridView, which virtualizes its rows and offers sorting and
            // filtering from its headers.
            var panel = new Grid();
            foreach (var column in Columns)
            {
                panel.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            }

            if (ShowColumnHeaders)
            {
                panel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                for (var i = 0; i < Columns.Count; i++)
                {
                    Place(panel, new GridViewHeaderCell { Content = Columns[i].Header, Style = ColumnHeaderStyle }, i);
                }
            }

            var items = Items;
            if (items != null)
            {
                foreach (var item in items)
                {
                    panel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    for (var i = 0; i < Columns.Count; i++)
                    {
                        Place(panel, new GridViewCell(Columns[i], item), i);
                    }
                }
            }

            Content = panel;
        }

        private static void Place(Grid panel, UIElement element, int column)
        {
            Grid.SetRow(element, panel.RowDefinitions.Count - 1);
            Grid.SetColumn(element, column);
            panel.Children.Add(element);
        }
    }

    public class GridViewColumn
    {
        public string UniqueName { get; set; }

        public object Header { get; set; }

        public DataTemplateSelector CellTemplateSelector { get; set; }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public Binding DataMemberBinding { get; set; }
    }

    /// <summary>
    /// Unlike Telerik's event arguments, these carry no Cancel, so an AutoGeneratingColumn handler
    /// can alter the column but cannot keep it from being added.
    /// </summary>
    public class GridViewAutoGeneratingColumnEventArgs : EventArgs
    {
        public GridViewAutoGeneratingColumnEventArgs(GridViewColumn column)
        {
            Column = column;
        }

        public GridViewColumn Column { get; private set; }
    }
}
