// Stand-in for SQL Server (not to be had here): the ADO.NET provider factory that web.config
// registers, handing out connections and commands that run T-SQL on PostgreSQL through Npgsql.
using System.Data.Common;
using Npgsql;

namespace SqlServerOnPostgres
{
    public sealed class ProviderFactory : DbProviderFactory
    {
        public static readonly ProviderFactory Instance = new ProviderFactory();

        public override DbConnection CreateConnection() { return new Connection(); }

        public override DbCommand CreateCommand() { return new Command(new NpgsqlCommand()); }

        public override DbParameter CreateParameter() { return new NpgsqlParameter(); }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new NpgsqlConnectionStringBuilder(); }

        /// <summary>SqlDataSource fills its DataSet through this, with this provider's commands.</summary>
        public override DbDataAdapter CreateDataAdapter() { return new DataAdapter(); }
    }

    public sealed class DataAdapter : DbDataAdapter { }
}
