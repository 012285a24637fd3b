/*
 * Runs SQL through one SQLite connection that opens on the first command and is reused until
 * Dispose. Every command passes through CreateCommand, which binds the Parameters as @Name values
 * and joins the current transaction, if any. Results are read fully into DataTables whose column
 * types ReadTable infers from the values. SaveDataRow builds an INSERT, UPDATE or DELETE from the
 * target table's column list and the row's state. Calls made between BeginTransaction and
 * CommitTransaction are saved as one unit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.Sqlite;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// The database connection and command runner of the data layer. SQLite stands in for the
    /// SQL Server database that the application was written for.
    /// </summary>
    public class DataLib : IDisposable
    {
        #region "Class Variable"
        /// <summary>
        /// Kept after Dispose so that GetConnection can open a new connection for the next command.
        /// </summary>
        private string connectionString = null;
        /// <summary>
        /// Shared by every command; it is null until the first command and becomes null again after
        /// Dispose.
        /// </summary>
        private SqliteConnection connection = null;
        /// <summary>
        /// Set from BeginTransaction until CommitTransaction or RollbackTransaction; CreateCommand
        /// attaches it to each command made in that span.
        /// </summary>
        private SqliteTransaction transaction = null;
        #endregion

        #region constructor
        /// <summary>
        /// Only stores the string; no connection opens until a command runs.
        /// </summary>
        public DataLib(string connectionString)
        {
            this.connectionString = connectionString;
        }
        #endregion

        #region Commands
        public DataTable ExecuteDataTable(string commandText, Parameters parameters = null)
        {
            DataSet dsResult = ExecuteDataSet(commandText, parameters);
            // A command with no result set, such as a plain UPDATE, gives an empty DataTable
            // rather than null.
            return dsResult.Tables.Count > 0 ? dsResult.Tables[0] : new DataTable();
        }

        /// <summary>
        /// One table per result set of the command text.
        /// </summary>
        public DataSet ExecuteDataSet(string commandText, Parameters parameters = null)
        {
            DataSet dsResult = new DataSet();
            using (SqliteCommand command = CreateCommand(commandText, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                // The do/while form reads the first result set before NextResult moves on to the
                // next one.
                do
                {
                    // Statements that return no columns, such as the INSERT in an
                    // INSERT-then-SELECT batch, are skipped, so table indexes count only the
                    // result sets that have columns.
                    if (reader.FieldCount > 0)
                    {
                        // Tables are named by position: Table, Table1, Table2.
                        dsResult.Tables.Add(ReadTable(reader, "Table" + (dsResult.Tables.Count == 0 ? "" : dsResult.Tables.Count.ToString())));
                    }
                }
                while (reader.NextResult());
            }
            return dsResult;
        }

        public object ExecuteScalar(string commandText, Parameters parameters = null)
        {
            using (SqliteCommand command = CreateCommand(commandText, parameters))
            {
                // Returns the first column of the first row, or null when there are no rows.
                return command.ExecuteScalar();
            }
        }

        public int ExecuteNonQuery(string commandText, Parameters parameters = null)
        {
            using (SqliteCommand command = CreateCommand(commandText, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// An open reader; the caller closes it.
        /// </summary>
        public IDataReader ExecuteReader(string commandText, Parameters parameters = null)
        {
            SqliteCommand command = CreateCommand(commandText, parameters);
            return command.ExecuteReader();
        }

        /// <summary>
        /// Writes a row column by column into the table: the columns that the table has are
        /// inserted when the key is empty or not stored yet, else updated; a deleted row is deleted.
        /// Returns the row's key, which an inserted row gets back in its key column.
        /// </summary>
        public int SaveDataRow(string tableName, string keyColumn, DataRow row)
        {
            List<string> columns = new List<string>();
            Parameters parameters = new Parameters();
            DataTable dtColumns = null;
            object key = null;
            bool isNew = false;
            int savedKey = 0;

            if (row.RowState == DataRowState.Deleted)
            {
                // The current values of a deleted row can't be read, so the key comes from its
                // Original version.
                key = row[keyColumn, DataRowVersion.Original];
                // Returns the key even when no stored row matched it.
                ExecuteNonQuery("DELETE FROM " + tableName + " WHERE " + keyColumn + " = @KeyValue", new Parameters { new Parameter("KeyValue", key) });
                return Convert.ToInt32(key);
            }
            // Only the columns that the stored table has are written, so extra DataRow columns,
            // such as joined names, are ignored.
            dtColumns = ExecuteDataTable("SELECT name FROM pragma_table_info(@TableName)", new Parameters { new Parameter("TableName", tableName) });
            key = row.Table.Columns.Contains(keyColumn) ? row[keyColumn] : DBNull.Value;
            // The checks run left to right, so a null key never reaches Convert.ToInt64, while a
            // non-numeric key such as "x" makes that call throw. Example: 0, -1, "" or DBNull mean
            // insert, while 7 means an update is tried first.
            isNew = key == DBNull.Value || key == null || Convert.ToString(key) == "" || Convert.ToInt64(key) <= 0;

            foreach (DataRow drColumn in dtColumns.Rows)
            {
                string column = drColumn["name"].ToString();
                // On insert, the key column is left out so that SQLite assigns it; on update, it
                // stays in the SET list with its own value.
                if (row.Table.Columns.Contains(column) && !(isNew && column.Equals(keyColumn, StringComparison.OrdinalIgnoreCase)))
                {
                    columns.Add(column);
                    parameters.Add(new Parameter(column, row[column]));
                }
            }
            if (!isNew)
            {
                parameters.Add(new Parameter("KeyValue", key));
                string setList = string.Join(", ", columns.ConvertAll(c => c + " = @" + c));
                // An empty SET list would be invalid SQL, so the UPDATE is skipped when no column
                // matches. The row counts as saved only when a stored row actually changed.
                if (columns.Count > 0 && ExecuteNonQuery("UPDATE " + tableName + " SET " + setList + " WHERE " + keyColumn + " = @KeyValue", parameters) > 0)
                {
                    return Convert.ToInt32(key);
                }
                // Reached when no stored row has the key, so the row is inserted with that key:
                // key 7 on an empty table is stored as 7. The key is added only when it isn't
                // already among the columns, which keeps duplicates out of the INSERT column list.
                if (!columns.Exists(c => c.Equals(keyColumn, StringComparison.OrdinalIgnoreCase)))
                {
                    columns.Add(keyColumn);
                    parameters.Add(new Parameter(keyColumn, key));
                }
            }
            // The only result set of the batch is last_insert_rowid(), the new row's rowid. That
            // rowid is the key when the key column is the table's INTEGER PRIMARY KEY.
            savedKey = Convert.ToInt32(ExecuteScalar("INSERT INTO " + tableName + " (" + string.Join(", ", columns) + ") VALUES ("
                + string.Join(", ", columns.ConvertAll(c => "@" + c)) + "); SELECT last_insert_rowid();", parameters));
            if (row.Table.Columns.Contains(keyColumn))
            {
                // Writing the key back lets the caller read the new key from the row, for example
                // to set it on detail rows.
                row[keyColumn] = savedKey;
            }
            return savedKey;
        }
        #endregion

        #region Transaction
        public void BeginTransaction()
        {
            // Begins on the shared connection, opening that connection first if needed.
            transaction = GetConnection().BeginTransaction();
        }

        public void CommitTransaction()
        {
            // Needs a transaction opened by BeginTransaction.
            transaction.Commit();
            transaction.Dispose();
            transaction = null;
        }

        public void RollbackTransaction()
        {
            // Does nothing when no transaction is open, so Dispose can always call it.
            if (transaction != null)
            {
                transaction.Rollback();
                transaction.Dispose();
                transaction = null;
            }
        }
        #endregion

        #region Common Methods
        private SqliteConnection GetConnection()
        {
            // Opens lazily; after Dispose the field is null again, so the next command reopens the
            // connection.
            if (connection == null)
            {
                connection = new SqliteConnection(connectionString);
                connection.Open();
            }
            return connection;
        }

        private SqliteCommand CreateCommand(string commandText, Parameters parameters)
        {
            SqliteCommand command = GetConnection().CreateCommand();
            command.CommandText = commandText;
            // Microsoft.Data.Sqlite rejects a command that lacks the transaction while one is open
            // on its connection. Every command therefore carries it; outside a transaction this
            // value is null.
            command.Transaction = transaction;
            if (parameters != null)
            {
                foreach (Parameter parameter in parameters)
                {
                    // Microsoft.Data.Sqlite binds decimal as text, so the value is converted to
                    // double and stored as REAL: 12.5m is bound as 12.5.
                    object value = parameter.Value is decimal ? Convert.ToDouble(parameter.Value) : parameter.Value;
                    // A null value is bound as SQL NULL.
                    command.Parameters.AddWithValue("@" + parameter.Name, value ?? DBNull.Value);
                }
            }
            return command;
        }

        /// <summary>
        /// Reads one result set; a column takes the type of its values (integer, real or text),
        /// and a column holding both integers and reals is real.
        /// </summary>
        private static DataTable ReadTable(SqliteDataReader reader, string tableName)
        {
            // All rows are buffered first, because a column's type is known only after every value
            // has been seen.
            DataTable dtResult = new DataTable(tableName);
            List<object[]> rows = new List<object[]>();
            Type[] types = new Type[reader.FieldCount];
            while (reader.Read())
            {
                object[] values = new object[reader.FieldCount];
                reader.GetValues(values);
                rows.Add(values);
                for (int i = 0; i < values.Length; i++)
                {
                    Type type = values[i] == DBNull.Value ? null : values[i].GetType();
                    if (type != null && types[i] != type)
                    {
                        // The first non-null value sets the type; long and double together give
                        // double, and any other mix gives string. Example: 5 then 2.5 gives
                        // double, 5 then "abc" gives string, and a later long leaves a double
                        // column as double.
                        types[i] = types[i] == null ? type : (types[i] == typeof(long) && type == typeof(double)) || (types[i] == typeof(double) && type == typeof(long)) ? typeof(double) : typeof(string);
                    }
                }
            }
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string declared = (reader.GetDataTypeName(i) ?? "").ToUpperInvariant();
                // A column holding only NULLs falls back to its declared type. A declared type
                // containing INT gives long and REAL gives double; anything else gives string, as
                // does no declared type, for example on an expression.
                Type type = types[i] ?? (declared.Contains("INT") ? typeof(long) : declared == "REAL" ? typeof(double) : typeof(string));
                string name = reader.GetName(i);
                // A repeated column name gets its index appended, so a second Name at index 3
                // becomes Name3.
                dtResult.Columns.Add(dtResult.Columns.Contains(name) ? name + i : name, type);
            }
            foreach (object[] values in rows)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] != DBNull.Value && values[i].GetType() != dtResult.Columns[i].DataType)
                    {
                        // Values are converted to the column's type, so 5 in a double column
                        // becomes 5.0 and 5 in a string column becomes "5".
                        values[i] = Convert.ChangeType(values[i], dtResult.Columns[i].DataType);
                    }
                }
                dtResult.Rows.Add(values);
            }
            // The rows become Unchanged, so calling Delete on one later leaves it in the Deleted
            // state that SaveDataRow checks; an Added row would simply vanish instead.
            dtResult.AcceptChanges();
            return dtResult;
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Closes the connection; the next command opens it again.
        /// </summary>
        public void Dispose()
        {
            // An open transaction is rolled back before the connection closes.
            RollbackTransaction();
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }
        #endregion
    }
}
