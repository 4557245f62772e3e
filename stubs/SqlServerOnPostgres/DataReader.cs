// Stand-in for SQL Server (not to be had here): a reader over Npgsql's that gives back the types
// SQL Server would: bigint (COUNT(*), SUM of int) as int, smallint (the bit columns) as bool; typed
// gets convert.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace SqlServerOnPostgres
{
    public sealed class DataReader : DbDataReader
    {
        private readonly DbDataReader inner;

        internal DataReader(DbDataReader inner) { this.inner = inner; }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        /// <summary>
        /// Typed getters convert the value through Convert, unlike SqlDataReader, whose typed
        /// getters do no conversion and throw InvalidCastException on a type mismatch.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(inner.GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(inner.GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(inner.GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(inner.GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(inner.GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(inner.GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(inner.GetValue(ordinal)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(inner.GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(inner.GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(inner.GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(inner.GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return MapType(inner.GetFieldType(ordinal)); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override object GetValue(int ordinal) { return MapValue(inner.GetValue(ordinal)); }

        public override int GetValues(object[] values)
        {
            int count = inner.GetValues(values);
            for (int i = 0; i < count; i++)
                values[i] = MapValue(values[i]);
            return count;
        }

        /// <summary>LINQ to SQL buffers an open reader into a DataTable, which asks for this.</summary>
        public override DataTable GetSchemaTable()
        {
            // Fills only five columns, with ColumnSize -1 and AllowDBNull true on every row,
            // unlike SqlDataReader's fuller schema taken from real column metadata.
            DataTable schema = new DataTable("SchemaTable");
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("ColumnSize", typeof(int));
            schema.Columns.Add("DataType", typeof(Type));
            schema.Columns.Add("AllowDBNull", typeof(bool));
            for (int i = 0; i < FieldCount; i++)
                schema.Rows.Add(GetName(i), i, -1, GetFieldType(i), true);
            return schema;
        }

        private static Type MapType(Type type)
        {
            return type == typeof(long) ? typeof(int) : type == typeof(short) ? typeof(bool) : type;
        }

        /// <summary>
        /// A long comes back as int and a short as bool, unlike SqlDataReader, which gives bigint
        /// as long and smallint as short. A long outside int range throws OverflowException.
        /// </summary>
        private static object MapValue(object value)
        {
            if (value is long)
                return Convert.ToInt32(value);
            if (value is short)
                return (short)value != 0;
            return value;
        }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override void Close() { inner.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
