/*
 * Describes one generated column: its data name, display header and precision.
 */
namespace DynamicColumns.Data
{
    public class ColumnMetadata
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public int Precision { get; set; }
    }
}
