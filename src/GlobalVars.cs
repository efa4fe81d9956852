using System;
using System.Data.Common;

namespace BillQuickSDK2013
{
    /// <summary>
    /// Settings shared by the record classes: the validation switch and the database that the ID
    /// lookups read.
    /// </summary>
    public static class GlobalVars
    {
        /// <summary>
        /// While true, the setters check lengths and IDs. A caller may switch it off to load data
        /// unchecked.
        /// </summary>
        public static bool IsValidationOn = true;

        /// <summary>
        /// Opened by the caller: the database that holds the Employee, Project and Expense tables.
        /// </summary>
        public static DbConnection Connection;

        /// <summary>
        /// Counts the rows of table whose field equals value; 0 means the ID is not in the database.
        /// table and field are the callers' own literals, value goes in as a parameter.
        /// </summary>
        internal static int IDExists(string table, string field, string value)
        {
            using (DbCommand command = Connection.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM " + table + " WHERE " + field + " = @value";
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@value";
                parameter.Value = value;
                command.Parameters.Add(parameter);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
