// Stand-in for SQL Server (not to be had here): a connection to PostgreSQL that reports a SQL Server
// 2008 version, so LINQ to SQL writes its 2008 dialect, which Command rewrites.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SqlServerOnPostgres
{
    public sealed class Connection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database { get { return Inner.Database; } }

        public override string DataSource { get { return Inner.DataSource; } }

        /// <summary>
        /// Always this fixed string in this stub, unlike SqlConnection.ServerVersion, which reports
        /// the version of the server actually connected.
        /// </summary>
        public override string ServerVersion { get { return "10.00.1600"; } }

        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }

        public override void Open()
        {
            Inner.Open();
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            ConnectionState before = Inner.State;
            Inner.Close();
            if (before != ConnectionState.Closed)
                OnStateChange(new StateChangeEventArgs(before, ConnectionState.Closed));
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new Transaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new Command(Inner.CreateCommand()) { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class Transaction : DbTransaction
    {
        private readonly Connection connection;
        internal readonly NpgsqlTransaction Inner;

        internal Transaction(Connection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        public override void Commit() { Inner.Commit(); }

        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
