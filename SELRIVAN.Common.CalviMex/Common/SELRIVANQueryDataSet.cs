using System;
using System.Data;
using System.Globalization;

namespace SELRIVAN.Common.CalviMex.Common
{
    /// <summary>
    ///     Search conditions of a find screen, kept as rows of its Filter table and applied in memory to the
    ///     rows a rule has read (all conditions must hold).
    /// </summary>
    public class SELRIVANQueryDataSet : DataSet
    {
        private const string FILTER_TABLE = "Filter";
        private readonly DataTable _filter;

        public SELRIVANQueryDataSet()
        {
            DataSetName = "SELRIVANQueryDataSet";
            _filter = Tables.Add(FILTER_TABLE);
            _filter.Columns.Add("ColumnName", typeof(string));
            _filter.Columns.Add("FilterMethod", typeof(CalviMex.FilterMethodEnum));
            _filter.Columns.Add("Value", typeof(object));
            _filter.Columns.Add("IncludeNull", typeof(bool));
        }

        /// <summary>Adds a condition on a column: prefix match (FORWARD), equality or inequality.</summary>
        public void AddFilter(string columnName, CalviMex.FilterMethodEnum filterMethod, object value)
        {
            AddFilter(columnName, filterMethod, value, false);
        }

        /// <summary>Adds a condition that a DBNull cell also meets when includeNull is true.</summary>
        public void AddFilter(string columnName, CalviMex.FilterMethodEnum filterMethod, object value, bool includeNull)
        {
            _filter.Rows.Add(columnName, filterMethod, value ?? DBNull.Value, includeNull);
        }

        /// <summary>Returns a table of the same type holding the rows that meet every condition.</summary>
        public DataTable FilterData(DataTable dataTable)
        {
            DataTable result = dataTable.Clone();
            foreach (DataRow row in dataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && IsMatch(row)) result.ImportRow(row);
            }
            return result;
        }

        private bool IsMatch(DataRow row)
        {
            foreach (DataRow filter in _filter.Rows)
            {
                string columnName = (string)filter["ColumnName"];
                if (!row.Table.Columns.Contains(columnName)) continue;
                object cell = row[columnName];
                object value = filter["Value"];
                if (cell == DBNull.Value)
                {
                    if ((bool)filter["IncludeNull"]) continue;
                    return false;
                }
                bool match;
                switch ((CalviMex.FilterMethodEnum)filter["FilterMethod"])
                {
                    case CalviMex.FilterMethodEnum.FORWARD:
                        match = Convert.ToString(cell, CultureInfo.InvariantCulture).StartsWith(Convert.ToString(value, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                        break;
                    case CalviMex.FilterMethodEnum.NOT_EQUALS:
                        match = !AreEqual(cell, value);
                        break;
                    default:
                        match = AreEqual(cell, value);
                        break;
                }
                if (!match) return false;
            }
            return true;
        }

        private static bool AreEqual(object cell, object value)
        {
            if (value == DBNull.Value) return false;
            if (cell is string || value is string)
                return string.Equals(Convert.ToString(cell, CultureInfo.InvariantCulture), Convert.ToString(value, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            return cell.Equals(Convert.ChangeType(value, cell.GetType(), CultureInfo.InvariantCulture));
        }
    }
}
