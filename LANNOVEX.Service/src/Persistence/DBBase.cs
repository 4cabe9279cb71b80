using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Transactions;

namespace LANNOVEX.Persistence
{
    /// <summary>
    /// 数据访问基类: ADO.NET through DbProviderFactories, with the provider and connection string
    /// of the connection string named LorbeLia. Values go in as parameters @p0, @p1, ...
    /// Inside an ambient transaction all statements share one connection, enlisted in it and
    /// closed when it completes; outside one each call opens and closes its own.
    /// </summary>
    public abstract class DBBase
    {
        private static Dictionary<string, DbConnection> transactionConnections = new Dictionary<string, DbConnection>();

        private static DbConnection CreateConnection()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["LorbeLia"];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            return connection;
        }

        /// <summary>
        /// The connection of the ambient transaction, or null when none runs.
        /// </summary>
        private static DbConnection GetTransactionConnection()
        {
            Transaction transaction = Transaction.Current;
            if (transaction == null)
            {
                return null;
            }
            string key = transaction.TransactionInformation.LocalIdentifier;
            lock (transactionConnections)
            {
                DbConnection connection;
                if (!transactionConnections.TryGetValue(key, out connection))
                {
                    // Opened inside the transaction, the connection enlists in it.
                    connection = CreateConnection();
                    transactionConnections.Add(key, connection);
                    transaction.TransactionCompleted += delegate
                    {
                        lock (transactionConnections)
                        {
                            transactionConnections.Remove(key);
                        }
                        connection.Dispose();
                    };
                }
                return connection;
            }
        }

        private static T Run<T>(string sql, object[] values, Func<DbCommand, T> action)
        {
            DbConnection shared = GetTransactionConnection();
            DbConnection connection = shared ?? CreateConnection();
            try
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + i;
                        parameter.Value = values[i] ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    return action(command);
                }
            }
            finally
            {
                if (shared == null)
                {
                    connection.Dispose();
                }
            }
        }

        protected int Execute(string sql, params object[] values)
        {
            return Run(sql, values, delegate(DbCommand command) { return command.ExecuteNonQuery(); });
        }

        protected object Scalar(string sql, params object[] values)
        {
            return Run(sql, values, delegate(DbCommand command) { return command.ExecuteScalar(); });
        }

        /// <summary>
        /// Each row becomes a T whose properties are set from the columns of the same name.
        /// </summary>
        protected IList<T> Query<T>(string sql, params object[] values) where T : new()
        {
            return Run(sql, values, delegate(DbCommand command)
            {
                List<T> list = new List<T>();
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T item = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            PropertyInfo property = typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            if (property != null && !reader.IsDBNull(i))
                            {
                                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                                property.SetValue(item, Convert.ChangeType(reader.GetValue(i), type, CultureInfo.InvariantCulture), null);
                            }
                        }
                        list.Add(item);
                    }
                }
                return list;
            });
        }

        /// <summary>
        /// The first row, or null when there is none.
        /// </summary>
        protected T Detail<T>(string sql, params object[] values) where T : class, new()
        {
            IList<T> list = Query<T>(sql, values);
            return list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// The next id of a table, from its row in Stream.
        /// </summary>
        protected int NewId(string tableName)
        {
            Execute("UPDATE Stream SET IMaxID = IMaxID + 1 WHERE CTableName = @p0", tableName);
            return Convert.ToInt32(Scalar("SELECT IMaxID FROM Stream WHERE CTableName = @p0", tableName));
        }
    }
}
