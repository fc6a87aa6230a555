/*
 * Builds a random table of double columns and rows, and records per-column metadata in the static
 * ColumnMetadatas list that the grid helper and the template selector read. Create adds the
 * columns first and then fills the rows, because each row's width comes from the column count.
 * Each call replaces ColumnMetadatas, so the list describes only the most recent table.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DynamicColumns.Data
{
    public static class DataCreator
    {
        private static Random columnNumberRandom = new Random();
        private static Random columnPrecisionRandom = new Random();
        private static Random rowCountRandom = new Random();
        private static Random doubleRandom = new Random();

        public static List<ColumnMetadata> ColumnMetadatas { get; private set; }

        public static DataTable Create()
        {
            var dataTable = new DataTable();
            AddColumns(dataTable);
            AddData(dataTable);
            return dataTable;
        }

        private static void AddColumns(DataTable dataTable)
        {
            // Next(10, 30) excludes the upper bound, giving 10 to 29 columns.
            var columnNumber = columnNumberRandom.Next(10, 30);
            ColumnMetadatas = new List<ColumnMetadata>();
            for (var i = 0; i < columnNumber; i++) {
                var columnName = string.Format("Column{0}", i);
                // Precision ranges from 0 to 4; for example, i = 3 with precision 2 gives the name
                // Column3 and the alias "Column #3, Precision 2".
                var precision = columnPrecisionRandom.Next(5);
                var columnAlias = string.Format("Column #{0}, Precision {1}", i, precision);

                ColumnMetadatas.Add(new ColumnMetadata
                                        {
                                            Alias = columnAlias,
                                            Name = columnName,
                                            Precision = precision
                                        });
                var dataColumn = new DataColumn(columnName, typeof(double));
                dataTable.Columns.Add(dataColumn);
            }
        }

        private static void AddData(DataTable dataTable)
        {
            // Between 0 and 199 rows; zero leaves a table with columns but no rows.
            var rowCount = rowCountRandom.Next(200);
            for (var j = 0; j < rowCount; j++) {
                var items = new List<object>();
                for (var i = 0; i < dataTable.Columns.Count; i++) {
                    // Each value lies in the range [0, 100).
                    var value = doubleRandom.NextDouble() * 100;
                    items.Add(value);
                }

                dataTable.Rows.Add(items.ToArray());
            }
        }
    }
}
