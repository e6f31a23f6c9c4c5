// Stand-in for System.Data.SQLite, the ADO.NET SQLite provider: each call is handed on to Mono's
// own provider, Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// Unlike System.Data.SQLite, this is no DbConnection and cannot be passed where one is needed.
    /// </summary>
    public class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public ConnectionState State => Inner.State;
        public void Open() => Inner.Open();
        public void Close() => Inner.Close();
        public SQLiteCommand CreateCommand() => new SQLiteCommand(null, this);
        public void Dispose() => Inner.Dispose();
    }

    public class SQLiteCommand : IDisposable
    {
        private readonly SqliteCommand inner;

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            inner = new SqliteCommand(commandText, connection.Inner);
            Parameters = new SQLiteParameterCollection(inner.Parameters);
        }

        public SQLiteParameterCollection Parameters { get; }

        public string CommandText
        {
            get => inner.CommandText;
            set => inner.CommandText = value;
        }

        public object ExecuteScalar() => inner.ExecuteScalar();
        public int ExecuteNonQuery() => inner.ExecuteNonQuery();
        public DbDataReader ExecuteReader() => inner.ExecuteReader();
        public void Dispose() => inner.Dispose();
    }

    public class SQLiteParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal SQLiteParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        public void AddWithValue(string parameterName, object value) => inner.AddWithValue(parameterName, value);
    }
}
