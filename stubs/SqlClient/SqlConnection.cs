// Stand-in for the System.Data.SqlClient classes that the library calls: no SQL Server runs here,
// so each call is handed on to PostgreSQL through Npgsql. Compiled into the library's assembly and
// internal to it, so these types take the place of System.Data's (warning CS0436 is suppressed).
using System.Data;
using Npgsql;

namespace System.Data.SqlClient
{
    internal class SqlConnection : IDbConnection
    {
        internal readonly NpgsqlConnection Npgsql;

        public SqlConnection(string connectionString)
        {
            Npgsql = new NpgsqlConnection(connectionString);
        }

        public string ConnectionString
        {
            get { return Npgsql.ConnectionString; }
            set { Npgsql.ConnectionString = value; }
        }

        public int ConnectionTimeout => Npgsql.ConnectionTimeout;
        public string Database => Npgsql.Database;
        public ConnectionState State => Npgsql.State;

        public void Open() => Npgsql.Open();
        public void Close() => Npgsql.Close();
        public void Dispose() => Npgsql.Dispose();
        public void ChangeDatabase(string databaseName) => Npgsql.ChangeDatabase(databaseName);

        /// <summary>
        /// The transaction's name is only a label in SQL Server; PostgreSQL has no such name.
        /// </summary>
        public SqlTransaction BeginTransaction(string transactionName) => new SqlTransaction(this, Npgsql.BeginTransaction());

        IDbTransaction IDbConnection.BeginTransaction() => new SqlTransaction(this, Npgsql.BeginTransaction());
        IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il) => new SqlTransaction(this, Npgsql.BeginTransaction(il));
        IDbCommand IDbConnection.CreateCommand() => new SqlCommand { Connection = this };
    }

    internal class SqlTransaction : IDbTransaction
    {
        internal readonly NpgsqlTransaction Npgsql;
        private readonly SqlConnection connection;

        internal SqlTransaction(SqlConnection connection, NpgsqlTransaction transaction)
        {
            this.connection = connection;
            Npgsql = transaction;
        }

        public IDbConnection Connection => connection;
        public IsolationLevel IsolationLevel => Npgsql.IsolationLevel;
        public void Commit() => Npgsql.Commit();
        public void Rollback() => Npgsql.Rollback();
        public void Dispose() => Npgsql.Dispose();
    }
}
