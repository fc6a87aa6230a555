// Stand-in for Telerik's grid cells (Telerik.Windows.Controls.GridView), which no registry here
// serves. Only the members that src/ uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewHeaderCell : ContentControl
    {
    }

    /// <summary>
    /// Binds Value to its item through the column's DataMemberBinding path, and shows the
    /// template that the column's CellTemplateSelector picks, with the cell as the template
    /// content's parent and DataContext; with no template, shows Value as it is.
    /// </summary>
    public class GridViewCell : ContentControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(GridViewCell));

        public GridViewCell(GridViewColumn column, object item)
        {
            Column = column;
            var dataColumn = column as GridViewDataColumn;
            if (dataColumn != null && dataColumn.DataMemberBinding != null)
            {
                SetBinding(ValueProperty, new Binding { Path = dataColumn.DataMemberBinding.Path, Source = item });
            }

            var template = column.CellTemplateSelector != null
                ? column.CellTemplateSelector.SelectTemplate(item, this) : null;
            var content = template != null ? template.LoadContent() as FrameworkElement : null;
            if (content != null)
            {
                content.DataContext = this;
                Content = content;
            }
            else
            {
                SetBinding(ContentProperty, new Binding("Value") { Source = this });
            }
        }

        public GridViewColumn Column { get; private set; }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
