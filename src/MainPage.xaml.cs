/*
 * Fills a Telerik RadGridView from fixed arrays, one DataView row per row of visits, then adds
 * grid columns in code. Each row holds parallel collections of counts and percentages, and each
 * added column binds by index into one of them, so column i shows element i of every row. The
 * column loop bound of 2 matches the number of values added per row and the length of varname.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;

namespace DynamicColumns
{
    public partial class MainPage : UserControl
    {
        public ObservableCollection<DataView> MyData = new ObservableCollection<DataView>();

        public MainPage()
        {
            InitializeComponent();
            // Row i of N and P supplies the values for row i of visits; with one row here, exactly
            // one DataView is created.
            int[,] visits = { { 1 } };
            string[] varname = { "Yes", "No" };
            int[,] N = { { 6, 5 } };
            double[,] P = { { 54.5, 45.5 } };
            for (int i = 0; i < visits.GetLength(0); i++)
            {
                DataView myrow = new DataView() { VisitColumn = visits[i, 0] };
                // Takes the two entries of each row, matching the second dimension of N and P.
                for (int j = 0; j < 2; j++)
                {
                    myrow.NColumn.Add(N[i, j]);
                    myrow.PercentageColumn.Add(P[i, j]);
                }
                MyData.Add(myrow);
            }
            RadGrid.ItemsSource = MyData;
            for (int i = 0; i < 2; i++)
            {
                // For i = 0 this binds NColumn[0] under header "Yes [n]"; adding count then
                // percentage per i gives the order Yes [n], Yes [%], No [n], No [%].
                GridViewDataColumn DynamicColumnOne = new GridViewDataColumn { DataMemberBinding = new System.Windows.Data.Binding(String.Format("NColumn[{0}]", i)), Header = varname[i] + " [n]", UniqueName = "TotalColumn" + i };
                GridViewDataColumn DynamicColumnTwo = new GridViewDataColumn { DataMemberBinding = new System.Windows.Data.Binding(String.Format("PercentageColumn[{0}]", i)), Header = varname[i] + " [%]", UniqueName = "PercentColumn" + i };
                RadGrid.Columns.Add(DynamicColumnOne);
                RadGrid.Columns.Add(DynamicColumnTwo);
            }
        }

        /// <summary>
        /// Both collections have no setter and are created on first read, so callers can Add to
        /// them directly.
        /// </summary>
        public class DataView
        {
            private ObservableCollection<int> nColumn;
            private ObservableCollection<double> percentageColumn;
            public int VisitColumn { get; set; }
            public ObservableCollection<int> NColumn
            {
                get
                {
                    if (nColumn == null)
                    {
                        nColumn = new ObservableCollection<int>();
                    }
                    return nColumn;
                }
            }

            public ObservableCollection<double> PercentageColumn
            {
                get
                {
                    if (percentageColumn == null)
                    {
                        percentageColumn = new ObservableCollection<double>();
                    }
                    return percentageColumn;
                }
            }

        }
    }
}
