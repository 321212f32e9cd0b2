// Stand-in for System.Data.OleDb, through which the forms read Subiekt GT's SQL Server database: Mono throws
// "OleDb is not implemented", so where SumatorZD is not built on Windows these classes hand on to SQLite
// (Mono.Data.Sqlite). The database file is the connection string's Initial Catalog.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection m_Connection;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            csb.ConnectionString = connectionString;
            m_Connection = new SqliteConnection("Data Source=" + csb["Initial Catalog"] + ";FailIfMissing=True");
        }

        public ConnectionState State
        {
            get { return m_Connection.State; }
        }

        public void Open()
        {
            m_Connection.Open();
        }

        public void Close()
        {
            m_Connection.Close();
        }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand cmd = Connection.m_Connection.CreateCommand();
            cmd.CommandText = CommandText;
            return new OleDbDataReader(cmd.ExecuteReader());
        }
    }

    public class OleDbDataReader
    {
        private SqliteDataReader m_Reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            m_Reader = reader;
        }

        public int FieldCount
        {
            get { return m_Reader.FieldCount; }
        }

        public bool Read()
        {
            return m_Reader.Read();
        }

        public Type GetFieldType(int i)
        {
            return m_Reader.GetFieldType(i);
        }

        public int GetValues(object[] values)
        {
            return m_Reader.GetValues(values);
        }

        public void Close()
        {
            m_Reader.Close();
        }
    }
}
