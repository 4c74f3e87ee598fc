// Stand-in for SqlCommand and its parameters (see SqlConnection.cs): text commands go to
// PostgreSQL as written, but for T-SQL's "select top N", and a stored procedure becomes a CALL
// with its parameters named.
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.SqlClient
{
    internal class SqlCommand : IDbCommand
    {
        public SqlConnection Connection { get; set; }
        public SqlTransaction Transaction { get; set; }
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; } = 30;
        public CommandType CommandType { get; set; } = CommandType.Text;
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();
        public UpdateRowSource UpdatedRowSource { get; set; }

        IDbConnection IDbCommand.Connection
        {
            get { return Connection; }
            set { Connection = (SqlConnection)value; }
        }

        IDbTransaction IDbCommand.Transaction
        {
            get { return Transaction; }
            set { Transaction = (SqlTransaction)value; }
        }

        IDataParameterCollection IDbCommand.Parameters => Parameters;

        public int ExecuteNonQuery()
        {
            using (NpgsqlCommand cmd = Preparar())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public SqlDataReader ExecuteReader() => new SqlDataReader(Preparar().ExecuteReader());
        public object ExecuteScalar() => Preparar().ExecuteScalar();
        public IDbDataParameter CreateParameter() => new SqlParameter();
        public void Prepare() { }
        /// <summary>
        /// Cancel does nothing in this stub, unlike SqlClient, which tries to stop the running
        /// command.
        /// </summary>
        public void Cancel() { }
        public void Dispose() { }

        IDataReader IDbCommand.ExecuteReader() => ExecuteReader();
        IDataReader IDbCommand.ExecuteReader(CommandBehavior behavior) => new SqlDataReader(Preparar().ExecuteReader(behavior));

        /// <summary>
        /// As in SqlClient, a parameter whose Value is null (not DBNull) is not sent.
        /// </summary>
        private NpgsqlCommand Preparar()
        {
            NpgsqlCommand cmd = new NpgsqlCommand();
            cmd.Connection = Connection.Npgsql;
            cmd.Transaction = Transaction?.Npgsql;
            cmd.CommandTimeout = CommandTimeout;
            SqlParameter[] enviados = Parameters.Cast<SqlParameter>().Where(p => p.Value != null).ToArray();
            if (CommandType == CommandType.StoredProcedure)
            {
                cmd.CommandText = string.Format("CALL {0}({1})", CommandText,
                    string.Join(", ", enviados.Select(p => p.Nombre + " => @" + p.Nombre)));
            }
            else
            {
                cmd.CommandText = Regex.Replace(CommandText, @"^\s*select\s+top\s+(\d+)\s+(.*)$", "select $2 limit $1",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            foreach (SqlParameter p in enviados)
            {
                cmd.Parameters.AddWithValue(p.Nombre, p.Value);
            }
            return cmd;
        }
    }

    internal class SqlParameter : IDbDataParameter
    {
        public SqlParameter()
        {
        }

        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>
        /// The value goes to PostgreSQL with its .NET type, whatever the SqlDbType.
        /// </summary>
        public SqlParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
        public DbType DbType { get; set; }
        /// <summary>
        /// Direction is kept but not used: an output or return parameter gets no value back after
        /// the call in this stub, unlike SqlClient, which fills it in.
        /// </summary>
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public bool IsNullable => true;
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }

        /// <summary>
        /// The name trimmed of spaces and of its "@".
        /// </summary>
        internal string Nombre => ParameterName.Trim().TrimStart('@');
    }

    internal class SqlParameterCollection : ArrayList, IDataParameterCollection
    {
        public SqlParameter AddWithValue(string parameterName, object value)
        {
            SqlParameter p = new SqlParameter(parameterName, value);
            Add(p);
            return p;
        }

        public object this[string parameterName]
        {
            get { return this[IndexOf(parameterName)]; }
            set { this[IndexOf(parameterName)] = value; }
        }

        public bool Contains(string parameterName) => IndexOf(parameterName) >= 0;
        public void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));

        public int IndexOf(string parameterName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (((SqlParameter)this[i]).ParameterName == parameterName)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
