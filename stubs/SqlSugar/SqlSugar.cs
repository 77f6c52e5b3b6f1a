// Stand-in for the SqlSugar ORM, which no registry here serves, over an SQLite file through
// Mono.Data.Sqlite. It holds only the members that LawOA.Core calls. The SQL that the callers
// write is SQL Server's: the T-SQL functions it uses (DateDiff, getdate, year) are registered as
// SQLite functions, and DateDiff's bare datepart word is quoted before SQLite parses the text.
// Every value that this stand-in puts into SQL goes in as a parameter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Newtonsoft.Json;

namespace SqlSugar
{
    public enum DbType { SqlServer }

    public enum InitKeyType { Attribute }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        public InitKeyType InitKeyType { get; set; }
        /// <summary>
        /// Nothing in this stub reads DbType, InitKeyType or IsAutoCloseConnection. Every command
        /// outside a transaction opens and disposes its own SQLite connection, unlike SqlSugar,
        /// where DbType picks the provider.
        /// </summary>
        public bool IsAutoCloseConnection { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public SugarTable(string tableName) { TableName = tableName; }
        public string TableName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
    }

    public class SugarParameter
    {
        public SugarParameter(string name, object value) { ParameterName = name; Value = value; }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class AopProvider
    {
        public Action<string, SugarParameter[]> OnLogExecuting { get; set; }
    }

    public class UtilitiesProvider
    {
        public string SerializeObject(object value) { return JsonConvert.SerializeObject(value); }
    }

    public class SqlSugarClient
    {
        static SqlSugarClient()
        {
            SqliteFunction.RegisterFunction(typeof(DateDiffFunction));
            SqliteFunction.RegisterFunction(typeof(GetDateFunction));
            SqliteFunction.RegisterFunction(typeof(YearFunction));
        }

        public SqlSugarClient(ConnectionConfig config)
        {
            Config = config;
            Aop = new AopProvider();
            Utilities = new UtilitiesProvider();
            Ado = new AdoProvider(this);
        }

        internal ConnectionConfig Config { get; private set; }
        public AopProvider Aop { get; private set; }
        public UtilitiesProvider Utilities { get; private set; }
        public AdoProvider Ado { get; private set; }

        public SugarQueryable<T> Queryable<T>() where T : class, new()
        {
            return new SugarQueryable<T>(this);
        }
    }

    public class AdoProvider
    {
        static readonly Regex DatePart = new Regex(@"\bdatediff\s*\(\s*([a-z]+)\s*,", RegexOptions.IgnoreCase);
        readonly SqlSugarClient client;
        SqliteConnection tranConnection;
        SqliteTransaction transaction;

        internal AdoProvider(SqlSugarClient client) { this.client = client; }

        public void BeginTran()
        {
            tranConnection = Open();
            transaction = tranConnection.BeginTransaction();
        }

        public void CommitTran()
        {
            transaction.Commit();
            EndTran();
        }

        public void RollbackTran()
        {
            if (transaction != null)
            {
                transaction.Rollback();
            }
            EndTran();
        }

        public int ExecuteCommand(string sql, params SugarParameter[] parameters)
        {
            return Run(sql, parameters, cmd => cmd.ExecuteNonQuery());
        }

        public int GetInt(string sql)
        {
            return GetInt(sql, new SugarParameter[0]);
        }

        internal int GetInt(string sql, SugarParameter[] parameters)
        {
            object value = Run(sql, parameters, cmd => cmd.ExecuteScalar());
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public decimal GetDecimal(string sql)
        {
            object value = Run(sql, new SugarParameter[0], cmd => cmd.ExecuteScalar());
            return value == null || value is DBNull ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        internal List<T> Query<T>(string sql, SugarParameter[] parameters) where T : class, new()
        {
            return Run(sql, parameters, cmd =>
            {
                var list = new List<T>();
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    PropertyInfo[] columns = EntityInfo.Of(typeof(T)).ColumnsOf(reader);
                    while (reader.Read())
                    {
                        list.Add(EntityInfo.Read<T>(reader, columns));
                    }
                }
                return list;
            });
        }

        TResult Run<TResult>(string sql, SugarParameter[] parameters, Func<SqliteCommand, TResult> action)
        {
            // The logger receives the SQL with the datepart already quoted, not the text the
            // caller passed.
            sql = DatePart.Replace(sql, "DateDiff('$1',");
            if (client.Aop.OnLogExecuting != null)
            {
                client.Aop.OnLogExecuting(sql, parameters);
            }
            SqliteConnection connection = tranConnection ?? Open();
            try
            {
                using (SqliteCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = transaction;
                    foreach (SugarParameter p in parameters)
                    {
                        cmd.Parameters.AddWithValue(p.ParameterName, EntityInfo.ToDb(p.Value));
                    }
                    return action(cmd);
                }
            }
            finally
            {
                if (tranConnection == null)
                {
                    connection.Dispose();
                }
            }
        }

        SqliteConnection Open()
        {
            var connection = new SqliteConnection(client.Config.ConnectionString);
            connection.Open();
            return connection;
        }

        void EndTran()
        {
            if (tranConnection != null)
            {
                tranConnection.Dispose();
            }
            tranConnection = null;
            transaction = null;
        }
    }

    public class SugarQueryable<T> where T : class, new()
    {
        readonly SqlSugarClient client;
        readonly List<string> wheres = new List<string>();
        readonly List<SugarParameter> parameters = new List<SugarParameter>();
        string orderBy;

        internal SugarQueryable(SqlSugarClient client) { this.client = client; }

        public SugarQueryable<T> Where(string whereString, object whereObj = null)
        {
            wheres.Add("(" + whereString + ")");
            if (whereObj != null)
            {
                foreach (PropertyInfo p in whereObj.GetType().GetProperties())
                {
                    parameters.Add(new SugarParameter("@" + p.Name, p.GetValue(whereObj, null)));
                }
            }
            return this;
        }

        internal SugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            wheres.Add(ExpressionToSql(expression.Body, expression.Parameters[0]));
            return this;
        }

        public SugarQueryable<T> OrderBy(string orderFileds)
        {
            orderBy = orderFileds;
            return this;
        }

        public List<T> ToList()
        {
            return client.Ado.Query<T>(Select("*") + OrderClause(), parameters.ToArray());
        }

        public List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber)
        {
            totalNumber = Count();
            var pars = new List<SugarParameter>(parameters);
            pars.Add(new SugarParameter("@pagesize", pageSize));
            pars.Add(new SugarParameter("@pageskip", (Math.Max(pageIndex, 1) - 1) * pageSize));
            return client.Ado.Query<T>(Select("*") + OrderClause() + " LIMIT @pagesize OFFSET @pageskip", pars.ToArray());
        }

        public int Count()
        {
            return client.Ado.GetInt(Select("count(*)"), parameters.ToArray());
        }

        public T Single()
        {
            List<T> list = ToList();
            if (list.Count > 1)
            {
                throw new InvalidOperationException("Single() found more than one row in " + EntityInfo.Of(typeof(T)).Table);
            }
            return list.FirstOrDefault();
        }

        string Select(string columns)
        {
            string sql = "SELECT " + columns + " FROM [" + EntityInfo.Of(typeof(T)).Table + "]";
            return wheres.Count == 0 ? sql : sql + " WHERE " + string.Join(" AND ", wheres);
        }

        string OrderClause()
        {
            return string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy;
        }

        /// <summary>
        /// Only == and &amp;&amp; are translated here; any other predicate throws
        /// NotSupportedException, whereas SqlSugar also translates comparisons such as != and &lt;.
        /// </summary>
        string ExpressionToSql(Expression e, ParameterExpression row)
        {
            var binary = e as BinaryExpression;
            if (binary != null && binary.NodeType == ExpressionType.AndAlso)
            {
                return "(" + ExpressionToSql(binary.Left, row) + " AND " + ExpressionToSql(binary.Right, row) + ")";
            }
            if (binary != null && binary.NodeType == ExpressionType.Equal)
            {
                string column = ColumnOf(binary.Left, row);
                Expression valueSide = binary.Right;
                if (column == null)
                {
                    column = ColumnOf(binary.Right, row);
                    valueSide = binary.Left;
                }
                if (column != null)
                {
                    object value = Expression.Lambda<Func<object>>(Expression.Convert(valueSide, typeof(object))).Compile()();
                    string name = "@w" + parameters.Count;
                    parameters.Add(new SugarParameter(name, value));
                    return "[" + column + "] = " + name;
                }
            }
            throw new NotSupportedException("Predicate not supported: " + e);
        }

        static string ColumnOf(Expression e, ParameterExpression row)
        {
            while (e.NodeType == ExpressionType.Convert)
            {
                e = ((UnaryExpression)e).Operand;
            }
            var member = e as MemberExpression;
            return member != null && member.Expression == row ? member.Member.Name : null;
        }
    }

    public class SimpleClient<T> where T : class, new()
    {
        readonly SqlSugarClient context;

        public SimpleClient(SqlSugarClient context) { this.context = context; }

        public List<T> GetList()
        {
            return context.Queryable<T>().ToList();
        }

        public List<T> GetList(Expression<Func<T, bool>> whereExpression)
        {
            return context.Queryable<T>().Where(whereExpression).ToList();
        }

        public T GetSingle(Expression<Func<T, bool>> whereExpression)
        {
            return context.Queryable<T>().Where(whereExpression).Single();
        }

        public T GetById(dynamic id)
        {
            EntityInfo info = EntityInfo.Of(typeof(T));
            return context.Queryable<T>().Where("[" + info.Key.Name + "] = @id", new { id = (object)id }).Single();
        }

        public int InsertReturnIdentity(T insertObj)
        {
            EntityInfo info = EntityInfo.Of(typeof(T));
            List<PropertyInfo> columns = info.Columns.Where(p => p != info.Key || !info.KeyIsIdentity).ToList();
            string sql = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2}); SELECT last_insert_rowid();", info.Table,
                string.Join(", ", columns.Select(p => "[" + p.Name + "]")), string.Join(", ", columns.Select(p => "@" + p.Name)));
            return context.Ado.GetInt(sql, Parameters(insertObj, columns));
        }

        public bool DeleteById(dynamic id)
        {
            EntityInfo info = EntityInfo.Of(typeof(T));
            return context.Ado.ExecuteCommand("DELETE FROM [" + info.Table + "] WHERE [" + info.Key.Name + "] = @id",
                new SugarParameter("@id", (object)id)) > 0;
        }

        public bool Update(T updateObj)
        {
            EntityInfo info = EntityInfo.Of(typeof(T));
            List<PropertyInfo> columns = info.Columns.Where(p => p != info.Key).ToList();
            string sql = string.Format("UPDATE [{0}] SET {1} WHERE [{2}] = @{2}", info.Table,
                string.Join(", ", columns.Select(p => "[" + p.Name + "] = @" + p.Name)), info.Key.Name);
            columns.Add(info.Key);
            return context.Ado.ExecuteCommand(sql, Parameters(updateObj, columns)) > 0;
        }

        static SugarParameter[] Parameters(T obj, IEnumerable<PropertyInfo> columns)
        {
            return columns.Select(p => new SugarParameter("@" + p.Name, p.GetValue(obj, null))).ToArray();
        }
    }

    /// <summary>The table, key and columns of a [SugarTable] class, and the conversions between its properties and SQLite values.</summary>
    internal class EntityInfo
    {
        static readonly Dictionary<Type, EntityInfo> cache = new Dictionary<Type, EntityInfo>();
        const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        public string Table;
        public List<PropertyInfo> Columns;
        public PropertyInfo Key;
        public bool KeyIsIdentity;

        public static EntityInfo Of(Type type)
        {
            lock (cache)
            {
                EntityInfo info;
                if (!cache.TryGetValue(type, out info))
                {
                    var table = (SugarTable)Attribute.GetCustomAttribute(type, typeof(SugarTable));
                    info = new EntityInfo { Table = table != null ? table.TableName : type.Name };
                    info.Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
                    foreach (PropertyInfo p in info.Columns)
                    {
                        var column = (SugarColumn)Attribute.GetCustomAttribute(p, typeof(SugarColumn));
                        if (column != null && column.IsPrimaryKey)
                        {
                            info.Key = p;
                            info.KeyIsIdentity = column.IsIdentity;
                        }
                    }
                    cache[type] = info;
                }
                return info;
            }
        }

        /// <summary>The property of each column of the reader's result, or null.</summary>
        public PropertyInfo[] ColumnsOf(SqliteDataReader reader)
        {
            return Enumerable.Range(0, reader.FieldCount).Select(i =>
                Columns.FirstOrDefault(c => string.Equals(c.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase))).ToArray();
        }

        public static T Read<T>(SqliteDataReader reader, PropertyInfo[] columns) where T : class, new()
        {
            var obj = new T();
            for (int i = 0; i < columns.Length; i++)
            {
                PropertyInfo p = columns[i];
                object value = reader.GetValue(i);
                if (p != null && !(value is DBNull))
                {
                    p.SetValue(obj, FromDb(value, p.PropertyType), null);
                }
            }
            return obj;
        }

        public static object ToDb(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1 : 0;
            // Decimals are bound as double, so values beyond about 15 significant digits round,
            // unlike SQL Server decimal columns.
            if (value is decimal) return (double)(decimal)value;
            return value;
        }

        public static object FromDb(object value, Type type)
        {
            if (type == typeof(object)) return value;
            if (type == typeof(DateTime)) return value is DateTime ? value : ParseDate(value);
            if (type == typeof(bool)) return value is bool ? value : Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public static DateTime ParseDate(object value)
        {
            return value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>SQL Server's DATEDIFF: the number of datepart boundaries crossed from the second argument to the third.</summary>
    [SqliteFunction(Name = "DateDiff", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class DateDiffFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[1] == null || args[1] is DBNull || args[2] == null || args[2] is DBNull)
            {
                return DBNull.Value;
            }
            DateTime from = EntityInfo.ParseDate(args[1]), to = EntityInfo.ParseDate(args[2]);
            switch (Convert.ToString(args[0], CultureInfo.InvariantCulture).ToLowerInvariant())
            {
                case "d":
                case "dd":
                case "day":
                    return (long)(to.Date - from.Date).TotalDays;
                case "wk":
                case "ww":
                case "week":
                    return (long)(WeekStart(to) - WeekStart(from)).TotalDays / 7;
                case "m":
                case "mm":
                case "month":
                    return (long)((to.Year - from.Year) * 12 + to.Month - from.Month);
                case "yy":
                case "yyyy":
                case "year":
                    return (long)(to.Year - from.Year);
                // Dateparts other than day, week, month and year throw here, while SQL Server also
                // accepts hour, minute, second and others.
                default:
                    throw new NotSupportedException("DateDiff datepart " + args[0]);
            }
        }

        // SQL Server's default first day of the week is Sunday.
        static DateTime WeekStart(DateTime d)
        {
            return d.Date.AddDays(-(int)d.DayOfWeek);
        }
    }

    [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class GetDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return EntityInfo.ToDb(DateTime.Now);
        }
    }

    [SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class YearFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return args[0] == null || args[0] is DBNull ? (object)DBNull.Value : (long)EntityInfo.ParseDate(args[0]).Year;
        }
    }
}
