// STAND-IN for SQLiteDB of the database library DataBaseConnection, which is not in the repository:
// the base of every Dal class, over the till's local SQLite file through System.Data.SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace CL.BaseModel
{
    /// <summary>
    /// Base of every Dal class: the till's local SQLite file, which lies beside CalriVo.ini in the
    /// working directory. Parameters come from an anonymous object or a model and bind to @name
    /// ignoring case; columns fill properties ignoring case, unmatched ones are skipped.
    /// </summary>
    public class SQLiteDB
    {
        public static string DbPath
        {
            get { return Path.Combine(Environment.CurrentDirectory, "CalriVo.db"); }
        }

        private static SQLiteConnection OpenConnection()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + DbPath + ";Version=3;BusyTimeout=10000;FailIfMissing=True;Flags=GetAllAsText;");
            conn.Open();
            return conn;
        }

        private static readonly Regex paramRegex = new Regex(@"@(\w+)", RegexOptions.Compiled);

        /// <summary>
        /// Binds every @name of the statement that the object has a property for (ignoring case).
        /// DateTime values go in as "yyyy-MM-dd HH:mm:ss" text, as the SQL compares them as text.
        /// </summary>
        private static SQLiteCommand CreateCommand(SQLiteConnection conn, string sql, object param, SQLiteTransaction tran = null)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn, tran);
            if (param == null)
            {
                return cmd;
            }
            PropertyInfo[] props = param.GetType().GetProperties();
            foreach (string name in paramRegex.Matches(sql).Cast<Match>().Select(m => m.Groups[1].Value).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                PropertyInfo prop = props.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (prop == null || prop.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                object value = prop.GetValue(param, null);
                if (value is DateTime)
                {
                    value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
                }
                cmd.Parameters.AddWithValue("@" + name, value ?? DBNull.Value);
            }
            return cmd;
        }

        public bool IsDbExists()
        {
            return File.Exists(DbPath);
        }

        public Rslt<string> CreateDBFile()
        {
            try
            {
                SQLiteConnection.CreateFile(DbPath);
                return new Rslt<string>().BizSuccessRslt();
            }
            catch (Exception ex)
            {
                return new Rslt<string>().BizErrorRslt("创建数据库文件失败:" + ex.Message);
            }
        }

        public Rslt<string> CreateTable(string sql)
        {
            Rslt<int> rslt = ExecuteNonQuery(sql, null);
            return rslt.IsDefaultBizSuccess ? new Rslt<string>().BizSuccessRslt() : new Rslt<string>().BizErrorRslt(rslt.Message);
        }

        /// <summary>
        /// The first column of the first row as text; no row or NULL gives success with null Data.
        /// </summary>
        public Rslt<string> BaseString(string sql, object param)
        {
            try
            {
                using (SQLiteConnection conn = OpenConnection())
                using (SQLiteCommand cmd = CreateCommand(conn, sql, param))
                {
                    object value = cmd.ExecuteScalar();
                    return new Rslt<string>().BizSuccessRslt(null, value == null || value == DBNull.Value ? null : Convert.ToString(value));
                }
            }
            catch (Exception ex)
            {
                return new Rslt<string>().BizErrorRslt(ex.Message);
            }
        }

        /// <summary>
        /// The first column of the first row as a number; no row or NULL (a SUM over nothing)
        /// gives 0.
        /// </summary>
        public Rslt<int> BaseInt(string sql, object param = null)
        {
            try
            {
                using (SQLiteConnection conn = OpenConnection())
                using (SQLiteCommand cmd = CreateCommand(conn, sql, param))
                {
                    object value = cmd.ExecuteScalar();
                    return new Rslt<int>().BizSuccessRslt(null, value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value));
                }
            }
            catch (Exception ex)
            {
                return new Rslt<int>().BizErrorRslt(ex.Message);
            }
        }

        public Rslt<List<T>> SqlList<T>(string sql, object param = null)
        {
            try
            {
                using (SQLiteConnection conn = OpenConnection())
                using (SQLiteCommand cmd = CreateCommand(conn, sql, param))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    List<T> list = new List<T>();
                    PropertyInfo[] props = typeof(T).GetProperties().Where(p => p.CanWrite).ToArray();
                    PropertyInfo[] columns = new PropertyInfo[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        columns[i] = props.FirstOrDefault(p => string.Equals(p.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                    }
                    while (reader.Read())
                    {
                        T item = Activator.CreateInstance<T>();
                        for (int i = 0; i < columns.Length; i++)
                        {
                            if (columns[i] == null || reader.IsDBNull(i))
                            {
                                continue;
                            }
                            columns[i].SetValue(item, ConvertValue(reader.GetValue(i), columns[i].PropertyType), null);
                        }
                        list.Add(item);
                    }
                    return new Rslt<List<T>>().BizSuccessRslt(null, list);
                }
            }
            catch (Exception ex)
            {
                return new Rslt<List<T>>().BizErrorRslt(ex.Message);
            }
        }

        /// <summary>
        /// Converts a stored value (read as text: a [datetime] column may hold '' or any text) to
        /// the property's type; blank text leaves a value type at its default.
        /// </summary>
        private static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string))
            {
                return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value);
            }
            if (value is string && string.IsNullOrWhiteSpace((string)value))
            {
                return type == target ? Activator.CreateInstance(target) : null;
            }
            if (target == typeof(DateTime))
            {
                return value is DateTime ? value : DateTime.Parse(Convert.ToString(value));
            }
            return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }

        public Rslt<List<string>> sqlcolumn(string sql, object param)
        {
            try
            {
                using (SQLiteConnection conn = OpenConnection())
                using (SQLiteCommand cmd = CreateCommand(conn, sql, param))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    List<string> list = new List<string>();
                    while (reader.Read())
                    {
                        list.Add(reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0)));
                    }
                    return new Rslt<List<string>>().BizSuccessRslt(null, list);
                }
            }
            catch (Exception ex)
            {
                return new Rslt<List<string>>().BizErrorRslt(ex.Message);
            }
        }

        /// <summary>
        /// Data is the number of rows affected.
        /// </summary>
        public Rslt<int> ExecuteNonQuery(string sql, object param)
        {
            try
            {
                using (SQLiteConnection conn = OpenConnection())
                using (SQLiteCommand cmd = CreateCommand(conn, sql, param))
                {
                    return new Rslt<int>().BizSuccessRslt(null, cmd.ExecuteNonQuery());
                }
            }
            catch (Exception ex)
            {
                return new Rslt<int>().BizErrorRslt(ex.Message);
            }
        }

        /// <summary>
        /// Runs the statements in one transaction, pms[i] binding sqls[i] (pms may be null), and
        /// commits; on an error nothing stays. Blank statements are skipped. Data is the number
        /// of rows affected.
        /// </summary>
        public Rslt<int> ExecuteSqlTran(List<string> sqlList, List<object> objList)
        {
            SQLiteConnection conn;
            SQLiteTransaction tran;
            Rslt<int> rslt = ExecuteSqlTran(sqlList, objList, out conn, out tran);
            if (rslt.IsDefaultBizSuccess)
            {
                try
                {
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    rslt = new Rslt<int>().BizErrorRslt(ex.Message);
                }
            }
            if (tran != null) tran.Dispose();
            if (conn != null) conn.Close();
            return rslt;
        }

        /// <summary>
        /// As above, but on success the connection and the transaction are handed back open and
        /// uncommitted: the caller commits or rolls back, then closes. On failure both are rolled
        /// back, closed and handed back null.
        /// </summary>
        public Rslt<int> ExecuteSqlTran(List<string> sqlList, List<object> objList, out SQLiteConnection conn, out SQLiteTransaction tran)
        {
            conn = null;
            tran = null;
            try
            {
                conn = OpenConnection();
                tran = conn.BeginTransaction();
                int count = 0;
                for (int i = 0; i < sqlList.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(sqlList[i]))
                    {
                        continue;
                    }
                    object param = objList != null && i < objList.Count ? objList[i] : null;
                    using (SQLiteCommand cmd = CreateCommand(conn, sqlList[i], param, tran))
                    {
                        count += cmd.ExecuteNonQuery();
                    }
                }
                return new Rslt<int>().BizSuccessRslt(null, count);
            }
            catch (Exception ex)
            {
                if (tran != null) tran.Rollback();
                if (tran != null) tran.Dispose();
                if (conn != null) conn.Close();
                conn = null;
                tran = null;
                return new Rslt<int>().BizErrorRslt(ex.Message);
            }
        }
    }
}
