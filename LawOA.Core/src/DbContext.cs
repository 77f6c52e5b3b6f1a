/*
 * Generic base for every factory. Each instance builds its own SqlSugar client for SQL Server from
 * the configured connection string. It exposes a per-type SimpleClient for CRUD, plus raw SQL
 * helpers for transactional batches and scalar statistics. Subclasses build their typed queries on
 * Db and CurrentDb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using SqlSugar;
namespace LawOA.Core
{
    public class DbContext<T> where T : class, new()
    {
        /// <summary>
        /// A public client created once per DbContext instance and used both by subclass queries
        /// and by CurrentDb.
        /// </summary>
        public SqlSugarClient Db;
        public DbContext()
        {
            // InitKeyType.Attribute makes the client read primary and identity keys from
            // attributes on the entity classes. IsAutoCloseConnection has it close the connection
            // after each operation.
            Db = new SqlSugarClient(new ConnectionConfig()
            {
                ConnectionString = ConfigHelper.Instance().DBConnStr,
                DbType = SqlSugar.DbType.SqlServer,
                //这一句必须配置
                InitKeyType = InitKeyType.Attribute,
                IsAutoCloseConnection = true
            });
            //调式代码 用来打印SQL 
            Db.Aop.OnLogExecuting = (sql, pars) =>
            {
                // Parameters are logged after the SQL text as a serialised name-to-value map.
                Console.WriteLine(sql + "\r\n" +
                    Db.Utilities.SerializeObject(pars.ToDictionary(it => it.ParameterName, it => it.Value)));
                Console.WriteLine();
            };

        }
        /// <summary>
        /// 用来处理T这个类的CRUD操作
        /// </summary>
        public SimpleClient<T> CurrentDb { get { return new SimpleClient<T>(Db); } }

        /// <summary>
        /// 获得全部记录
        /// </summary>
        /// <returns></returns>
        public virtual List<T> GetList()
        {
            return CurrentDb.GetList();
        }
        /// <summary>
        /// 获得一个T对象
        /// </summary>
        /// <returns></returns>
        public virtual T GetById(dynamic id)
        {
            // id is dynamic, so the matching GetById overload is chosen at run time from the key's
            // actual type.
            return CurrentDb.GetById(id);
        }
        /// <summary>
        /// 批量执行SQL语句
        /// </summary>
        /// <param name="sqls"></param>
        public virtual void BatchRunSql(string[] sqls)
        {
            try
            {
                // All statements run in one transaction. Any failure rolls back the statements
                // already run and rethrows the original exception.
                Db.Ado.BeginTran();
                foreach (string sql in sqls)
                {
                    Db.Ado.ExecuteCommand(sql);
                }
                Db.Ado.CommitTran();
            }
            catch
            {
                Db.Ado.RollbackTran();
                throw;
            }
        }
        /// <summary>
        /// 执行SQL返回int第一列第一行
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual int RunStatSql(string sql)
        {
            return Db.Ado.GetInt(sql);
        }
        /// <summary>
        /// 执行SQL返回decimal第一列第一行
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual decimal RunDecStatSql(string sql)
        {
            return Db.Ado.GetDecimal(sql);
        }
        /// <summary>
        /// 增加一个对象
        /// </summary>
        public virtual int Insert(T obj)
        { 
            // Returns the new identity value, narrowed from long to int.
            return (int)CurrentDb.InsertReturnIdentity(obj);
        }
        /// <summary>
        /// 根据Id删除对象
        /// </summary>
        public virtual bool Delete(dynamic id)
        {
            return CurrentDb.DeleteById(id);
        }
        /// <summary>
        /// 更新一个对象
        /// </summary>
        public virtual bool Update(T obj)
        {
            return CurrentDb.Update(obj);
        }
    }
}
