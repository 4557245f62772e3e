// Stand-in for SQL Server (not to be had here): a command whose T-SQL text is rewritten for
// PostgreSQL before Npgsql runs it; bool parameters go in as 1/0, since bit columns are smallint,
// and a parameter left null goes in as NULL.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SqlServerOnPostgres
{
    public sealed class Command : DbCommand
    {
        private readonly NpgsqlCommand inner;
        private Connection connection;
        private Transaction transaction;

        internal Command(NpgsqlCommand inner) { this.inner = inner; }

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return inner.CommandType; }
            set { inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return inner.UpdatedRowSource; }
            set { inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (Connection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (Transaction)value;
                inner.Transaction = transaction == null ? null : transaction.Inner;
            }
        }

        public override void Cancel() { inner.Cancel(); }

        /// <summary>
        /// This does nothing in this stub, unlike SqlCommand.Prepare, which creates a prepared
        /// version of the command on the server.
        /// </summary>
        public override void Prepare() { }

        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        private void PrepareInner()
        {
            inner.CommandText = SqlRewriter.Rewrite(CommandText);
            foreach (NpgsqlParameter parameter in inner.Parameters)
            {
                // A parameter whose Value is null is sent as NULL here, unlike SqlCommand, which
                // treats a null Value as a parameter that was not supplied.
                if (parameter.Value == null)
                    parameter.Value = System.DBNull.Value;
                else if (parameter.Value is bool)
                    parameter.Value = (short)((bool)parameter.Value ? 1 : 0);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            PrepareInner();
            return new DataReader(inner.ExecuteReader(behavior));
        }

        public override int ExecuteNonQuery()
        {
            PrepareInner();
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            PrepareInner();
            return inner.ExecuteScalar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
