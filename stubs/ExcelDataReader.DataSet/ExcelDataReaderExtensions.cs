// Stands in for ExcelDataReader.DataSet (the AsDataSet extension of ExcelDataReader), which the
// package source does not serve: the workbook read into a DataSet, one table per sheet.
using System.Data;

namespace ExcelDataReader
{
    public static class ExcelDataReaderExtensions
    {
        /// <summary>
        /// Reads every sheet from the reader's current position on into a table named after the
        /// sheet, one row per sheet row and one column per field. With useHeaderRow the first row
        /// gives the column names (a blank or repeated name becomes "Column" and its number) and
        /// is not added as a row. Empty cells are DBNull.
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader reader, bool useHeaderRow)
        {
            DataSet result = new DataSet();
            do
            {
                DataTable table = result.Tables.Add(reader.Name);
                bool first = true;
                while (reader.Read())
                {
                    if (first)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = useHeaderRow ? System.Convert.ToString(reader.GetValue(i)) : null;
                            if (string.IsNullOrWhiteSpace(name) || table.Columns.Contains(name))
                                name = "Column" + i;
                            table.Columns.Add(name, typeof(object));
                        }
                        first = false;
                        if (useHeaderRow)
                            continue;
                    }
                    object[] values = new object[table.Columns.Count];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = i < reader.FieldCount ? reader.GetValue(i) : null;
                    table.Rows.Add(values);
                }
            } while (reader.NextResult());
            return result;
        }
    }
}
