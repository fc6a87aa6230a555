/*
 * Runs the data view model's load command through a fresh MainViewModel and checks the result
 * against DataCreator's static column metadata, once after a single load and once after loading
 * twice. The checks cover which property-change notifications are raised, the shape and values of
 * the table, and that a second load brings a new table and a new metadata list.
 */
using System.Collections.Generic;
using DynamicColumns.Data;
using DynamicColumns.ViewModels;
using Xunit;

namespace DynamicColumns.Tests
{
    public class LoadTests
    {
        // The window's load job: MainViewModel's Data, through its LoadCommand.
        private static List<string> Load(MainViewModel main)
        {
            // Names are recorded in the order they are raised, and the handler is attached before
            // Execute so every notification from the load is caught.
            var changed = new List<string>();
            main.Data.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            main.Data.LoadCommand.Execute(null);
            return changed;
        }

        private static void AssertTableMatchesMetadata(DataViewModel data)
        {
            var table = data.DataTable;
            // The size limits are what the tests accept, and a table with no rows still passes;
            // the loop then pairs each column with the metadata entry at the same index.
            Assert.InRange(table.Columns.Count, 10, 29);
            Assert.InRange(table.Rows.Count, 0, 199);
            Assert.Equal(table.Columns.Count, DataCreator.ColumnMetadatas.Count);
            for (var i = 0; i < table.Columns.Count; i++)
            {
                var metadata = DataCreator.ColumnMetadatas[i];
                Assert.Equal("Column" + i, table.Columns[i].ColumnName);
                Assert.Equal(typeof(double), table.Columns[i].DataType);
                Assert.Equal(table.Columns[i].ColumnName, metadata.Name);
                Assert.InRange(metadata.Precision, 0, 4);
                // For column 3 with precision 2, the alias must read "Column #3, Precision 2".
                Assert.Equal(string.Format("Column #{0}, Precision {1}", i, metadata.Precision), metadata.Alias);
            }

            foreach (System.Data.DataRow row in table.Rows)
            {
                // Every cell must lie in [0, 100); a DBNull cell fails the test here with a cast
                // error.
                Assert.All(row.ItemArray, value => Assert.True((double) value >= 0 && (double) value < 100));
            }
        }

        [Fact]
        public void LoadCommandFillsTableAndMetadata()
        {
            var main = new MainViewModel();

            var changed = Load(main);

            // Exactly one notification, named DataTable, is expected; a second or differently
            // named one fails.
            Assert.Equal(new[] { "DataTable" }, changed);
            AssertTableMatchesMetadata(main.Data);
        }

        [Fact]
        public void LoadingAgainReplacesTableAndMetadata()
        {
            var main = new MainViewModel();
            Load(main);
            var firstTable = main.Data.DataTable;
            // The metadata list is static, so its reference is captured here to show that the
            // second load replaces the list instead of refilling it in place.
            var firstMetadatas = DataCreator.ColumnMetadatas;

            Load(main);

            Assert.NotSame(firstTable, main.Data.DataTable);
            Assert.NotSame(firstMetadatas, DataCreator.ColumnMetadatas);
            AssertTableMatchesMetadata(main.Data);
        }
    }
}
