// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which runs only on Windows: the
// members that NosComptes calls, handing the work to SQLite through Mono.Data.Sqlite. Each
// statement is translated from SQL Server Compact's dialect before SQLite runs it.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SqliteConnection sqlite;

        static SqlCeConnection()
        {
            SqliteFunction.RegisterFunction(typeof(GetDate));
        }

        public SqlCeConnection(string connectionString)
        {
            sqlite = new SqliteConnection("Data Source=" + FilePath(connectionString));
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            SqlCeException.Run(delegate
            {
                sqlite.Open();
                // SQL Server Compact enforces REFERENCES; SQLite does so only when asked.
                using (SqliteCommand pragma = new SqliteCommand("PRAGMA foreign_keys = ON", sqlite))
                    return pragma.ExecuteNonQuery();
            });
        }

        public void Close()
        {
            sqlite.Close();
        }

        public SqlCeCommand CreateCommand()
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = this;
            return cmd;
        }

        /// <summary>
        /// "Data Source=\My Documents\a.sdf" or "Data Source = ..." gives the file that SQLite opens,
        /// with the platform's separator in place of backslashes.
        /// </summary>
        internal static string FilePath(string connectionString)
        {
            string path = connectionString.Substring(connectionString.IndexOf('=') + 1).Trim();
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }

    /// <summary>
    /// GETDATE(): the local time, each call strictly later than the one before, so that rows
    /// stamped one after the other never tie.
    /// </summary>
    [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class GetDate : SqliteFunction
    {
        private static DateTime last;

        public override object Invoke(object[] args)
        {
            lock (typeof(GetDate))
            {
                DateTime now = DateTime.Now;
                if (now <= last) now = last.AddTicks(1);
                last = now;
                return now.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
        }
    }

    public class SqlCeCommand : IDisposable
    {
        public SqlCeConnection Connection { get; set; }
        public string CommandText { get; set; }
        public List<SqlCeParameter> Parameters { get; private set; }

        public SqlCeCommand()
        {
            Parameters = new List<SqlCeParameter>();
        }

        public int ExecuteNonQuery()
        {
            return SqlCeException.Run(delegate
            {
                using (SqliteCommand cmd = ToSqlite())
                    return cmd.ExecuteNonQuery();
            });
        }

        internal SqliteCommand ToSqlite()
        {
            SqliteCommand cmd = new SqliteCommand(Translate(CommandText), Connection.sqlite);
            foreach (SqlCeParameter p in Parameters)
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
            return cmd;
        }

        /// <summary>
        /// SQL Server Compact's identity columns, month-first date literals ('12/15/2026') and
        /// table list (MSysObjects) in SQLite's terms.
        /// </summary>
        private static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY",
                "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"'(\d{1,2})/(\d{1,2})/(\d{4})'", delegate(Match m)
            {
                return "'" + new DateTime(int.Parse(m.Groups[3].Value), int.Parse(m.Groups[1].Value),
                    int.Parse(m.Groups[2].Value)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
            });
            return Regex.Replace(sql, @"\bMSysObjects\b",
                "(SELECT name AS Name FROM sqlite_master WHERE type = 'table')", RegexOptions.IgnoreCase);
        }

        public void Dispose()
        {
        }
    }

    public class SqlCeParameter
    {
        public string ParameterName { get; private set; }
        public object Value { get; set; }

        /// <summary>
        /// SQLite takes the value's own type, so dbType is not kept.
        /// </summary>
        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
        }
    }

    public class SqlCeDataAdapter : IDisposable
    {
        public SqlCeCommand SelectCommand { get; set; }

        public SqlCeDataAdapter()
        {
        }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand();
            SelectCommand.CommandText = selectCommandText;
            SelectCommand.Connection = selectConnection;
        }

        /// <summary>
        /// Opens the connection for the read if it is closed, and closes it again after.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            return SqlCeException.Run(delegate
            {
                using (SqliteCommand cmd = SelectCommand.ToSqlite())
                using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
                    return da.Fill(dataSet, srcTable);
            });
        }

        public void Dispose()
        {
        }
    }

    public class SqlCeEngine : IDisposable
    {
        private readonly string path;

        public SqlCeEngine(string connectionString)
        {
            path = SqlCeConnection.FilePath(connectionString);
        }

        public void CreateDatabase()
        {
            if (File.Exists(path))
                throw new SqlCeException("The database file already exists: " + path);
            SqliteConnection.CreateFile(path);
        }

        public void Dispose()
        {
        }
    }

    public class SqlCeException : Exception
    {
        public SqlCeErrorCollection Errors { get; private set; }

        public SqlCeException(string message) : base(message)
        {
            Errors = new SqlCeErrorCollection(new SqlCeError(message));
        }

        /// <summary>
        /// Runs work against SQLite; an SQLite error comes out as a SqlCeException.
        /// </summary>
        internal static int Run(Func<int> work)
        {
            try
            {
                return work();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message);
            }
        }
    }

    public class SqlCeErrorCollection : IEnumerable
    {
        private readonly ArrayList errors = new ArrayList();

        internal SqlCeErrorCollection(SqlCeError error)
        {
            errors.Add(error);
        }

        public IEnumerator GetEnumerator()
        {
            return errors.GetEnumerator();
        }
    }

    public class SqlCeError
    {
        public int HResult { get; private set; }
        public string Message { get; private set; }
        public int NativeError { get; private set; }
        public string Source { get; private set; }
        public int[] NumericErrorParameters { get; private set; }
        public string[] ErrorParameters { get; private set; }

        internal SqlCeError(string message)
        {
            HResult = unchecked((int)0x80004005);
            Message = message;
            Source = "SQLite";
            NumericErrorParameters = new int[0];
            ErrorParameters = new string[0];
        }
    }
}
