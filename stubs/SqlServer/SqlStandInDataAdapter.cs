// Stands in for: System.Data.SqlClient.SqlDataAdapter and SqlCommandBuilder (the builder also
// takes the place of SqlBulkCopy: an adapter whose insert command the builder makes writes the
// rows of a DataTable into the table of the same name).
using System;
using System.Data;
using System.Data.Common;

namespace SqlServerStandIn
{
    public sealed class SqlStandInDataAdapter : DbDataAdapter
    {
        public SqlStandInDataAdapter()
        {
        }

        public SqlStandInDataAdapter(DbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public event EventHandler<RowUpdatingEventArgs> RowUpdating;
        public event EventHandler<RowUpdatedEventArgs> RowUpdated;

        protected override void OnRowUpdating(RowUpdatingEventArgs value) => RowUpdating?.Invoke(this, value);

        /// <summary>
        /// As with SqlBulkCopy, the rows go in without foreign key checks between them: on an
        /// open connection the checks wait until the connection closes.
        /// </summary>
        protected override int Update(DataRow[] dataRows, DataTableMapping tableMapping)
        {
            if (SelectCommand?.Connection is SqlStandInConnection c && c.State == ConnectionState.Open)
                c.DeferConstraints();
            return base.Update(dataRows, tableMapping);
        }
        protected override void OnRowUpdated(RowUpdatedEventArgs value) => RowUpdated?.Invoke(this, value);
    }

    public sealed class SqlStandInCommandBuilder : DbCommandBuilder
    {
        public SqlStandInCommandBuilder()
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            parameter.DbType = (DbType)(int)row[SchemaTableColumn.ProviderType];
        }

        protected override string GetParameterName(int parameterOrdinal) => "@p" + parameterOrdinal;

        protected override string GetParameterName(string parameterName) => "@" + parameterName;

        protected override string GetParameterPlaceholder(int parameterOrdinal) => "@p" + parameterOrdinal;

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            var a = (SqlStandInDataAdapter)adapter;
            // Called with the new adapter before DataAdapter changes, and with the old one to let go.
            if (adapter == DataAdapter)
                a.RowUpdating -= OnRowUpdating;
            else
                a.RowUpdating += OnRowUpdating;
        }

        private void OnRowUpdating(object sender, RowUpdatingEventArgs e) => RowUpdatingHandler(e);

        public override string QuoteIdentifier(string unquotedIdentifier) => "[" + unquotedIdentifier.Replace("]", "]]") + "]";
    }
}
