// Stands in for: System.Data.SqlClient.SqlDataReader.
// Reads from results held in memory (see SqlStandInCommand), so the connection is free for
// other commands while it is open.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace SqlServerStandIn
{
    public sealed class SqlStandInDataReader : DbDataReader
    {
        internal sealed class ResultSet
        {
            public readonly string[] Names;
            public readonly Type[] Types;
            public readonly string[] TypeNames;
            public readonly PgCatalog.Column[] Columns;
            public PgCatalog.Table Table;
            public readonly List<object[]> Rows = new List<object[]>();

            public ResultSet(int count)
            {
                Names = new string[count];
                Types = new Type[count];
                TypeNames = new string[count];
                Columns = new PgCatalog.Column[count];
            }
        }

        private readonly List<ResultSet> _sets;
        private readonly int _recordsAffected;
        private int _set;
        private int _row = -1;
        private bool _closed;

        internal SqlStandInDataReader(List<ResultSet> sets, int recordsAffected)
        {
            _sets = sets;
            _recordsAffected = recordsAffected;
        }

        internal SqlStandInConnection ConnectionToClose { get; set; }

        private ResultSet Current => _set < _sets.Count ? _sets[_set] : null;

        private object[] Row
        {
            get
            {
                var set = Current;
                if (set == null || _row < 0 || _row >= set.Rows.Count)
                    throw new InvalidOperationException("Invalid attempt to read when no data is present.");
                return set.Rows[_row];
            }
        }

        public override int Depth => 0;
        public override int FieldCount => Current?.Names.Length ?? 0;
        public override bool HasRows => Current != null && Current.Rows.Count > 0;
        public override bool IsClosed => _closed;
        public override int RecordsAffected => _recordsAffected;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));

        /// <summary>
        /// SqlDataReader throws once the reader is closed; here Read, NextResult and the getters go
        /// on working after Close, since the rows stay in memory.
        /// </summary>
        public override bool Read()
        {
            var set = Current;
            if (set == null)
                return false;
            if (_row < set.Rows.Count)
                _row++;
            return _row < set.Rows.Count;
        }

        public override bool NextResult()
        {
            if (_set >= _sets.Count)
                return false;
            _set++;
            _row = -1;
            return _set < _sets.Count;
        }

        public override void Close()
        {
            _closed = true;
            ConnectionToClose?.Close();
            ConnectionToClose = null;
        }

        public override string GetName(int ordinal) => Current.Names[ordinal];
        public override Type GetFieldType(int ordinal) => Current.Types[ordinal];
        public override string GetDataTypeName(int ordinal) => Current.Columns[ordinal]?.SqlServerType ?? Current.TypeNames[ordinal];

        public override int GetOrdinal(string name)
        {
            var names = Current.Names;
            for (int i = 0; i < names.Length; i++)
                if (names[i] == name)
                    return i;
            for (int i = 0; i < names.Length; i++)
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
                    return i;
            throw new IndexOutOfRangeException(name);
        }

        public override object GetValue(int ordinal) => Row[ordinal];

        public override int GetValues(object[] values)
        {
            var row = Row;
            var n = Math.Min(values.Length, row.Length);
            Array.Copy(row, values, n);
            return n;
        }

        public override bool IsDBNull(int ordinal) => Row[ordinal] is DBNull || Row[ordinal] == null;

        /// <summary>
        /// SqlDataReader's typed getters throw InvalidCastException unless the value already has
        /// that type; here other values are converted, so GetInt32 on a long 7 gives 7 and
        /// GetString on an int 7 gives "7".
        /// </summary>
        private T As<T>(int ordinal)
        {
            var v = Row[ordinal];
            if (v is T t)
                return t;
            if (v is DBNull)
                throw new InvalidCastException("Data is Null. This method or property cannot be called on Null values.");
            return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
        }

        public override bool GetBoolean(int ordinal) => As<bool>(ordinal);
        public override byte GetByte(int ordinal) => As<byte>(ordinal);
        public override char GetChar(int ordinal) => As<char>(ordinal);
        public override DateTime GetDateTime(int ordinal) => As<DateTime>(ordinal);
        public override decimal GetDecimal(int ordinal) => As<decimal>(ordinal);
        public override double GetDouble(int ordinal) => As<double>(ordinal);
        public override float GetFloat(int ordinal) => As<float>(ordinal);
        public override short GetInt16(int ordinal) => As<short>(ordinal);
        public override int GetInt32(int ordinal) => As<int>(ordinal);
        public override long GetInt64(int ordinal) => As<long>(ordinal);
        public override string GetString(int ordinal) => As<string>(ordinal);

        /// <summary>
        /// A string value is parsed as a Guid here, where SqlDataReader would throw
        /// InvalidCastException.
        /// </summary>
        public override Guid GetGuid(int ordinal)
        {
            var v = Row[ordinal];
            return v is string s ? new Guid(s) : (Guid)v;
        }

        /// <summary>
        /// On a null value SqlDataReader.GetFieldValue throws SqlNullValueException; here any T
        /// whose default is null, such as string or int?, gets null back instead.
        /// </summary>
        public override T GetFieldValue<T>(int ordinal)
        {
            var v = Row[ordinal];
            if (v is DBNull && default(T) == null)
                return default(T);
            return v is T t ? t : As<T>(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = (byte[])Row[ordinal];
            if (buffer == null)
                return data.Length;
            var n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var data = GetString(ordinal);
            if (buffer == null)
                return data.Length;
            var n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        /// <summary>Column schema in SqlClient's shape, with base table and column where the source table is known.</summary>
        public override DataTable GetSchemaTable()
        {
            var set = Current;
            if (set == null)
                return null;
            var t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("NumericPrecision", typeof(short));
            t.Columns.Add("NumericScale", typeof(short));
            t.Columns.Add("IsUnique", typeof(bool));
            t.Columns.Add("IsKey", typeof(bool));
            t.Columns.Add("BaseServerName", typeof(string));
            t.Columns.Add("BaseCatalogName", typeof(string));
            t.Columns.Add("BaseColumnName", typeof(string));
            t.Columns.Add("BaseSchemaName", typeof(string));
            t.Columns.Add("BaseTableName", typeof(string));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("AllowDBNull", typeof(bool));
            t.Columns.Add("ProviderType", typeof(int));
            t.Columns.Add("IsAliased", typeof(bool));
            t.Columns.Add("IsExpression", typeof(bool));
            t.Columns.Add("IsIdentity", typeof(bool));
            t.Columns.Add("IsAutoIncrement", typeof(bool));
            t.Columns.Add("IsRowVersion", typeof(bool));
            t.Columns.Add("IsHidden", typeof(bool));
            t.Columns.Add("IsLong", typeof(bool));
            t.Columns.Add("IsReadOnly", typeof(bool));
            t.Columns.Add("DataTypeName", typeof(string));
            for (int i = 0; i < set.Names.Length; i++)
            {
                var c = set.Columns[i];
                t.Rows.Add(set.Names[i], i, c?.MaxLength ?? -1, (short)(c?.Precision ?? 0), (short)(c?.Scale ?? 0), false, c?.IsKey ?? false,
                    null, null, c?.Display, c != null ? set.Table.Schema : null, c != null ? set.Table.Display : null,
                    set.Types[i], c?.Nullable ?? true, (int)SqlStandInParameter.DbTypeFor(set.Types[i]), false, c == null, false, false, false, false,
                    c?.MaxLength == -1, c == null, GetDataTypeName(i));
            }
            return t;
        }
    }
}
