/*
 * Runs SQL text on a connection string fixed at construction, opening a new connection per query
 * and returning the results detached in memory.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace sysBaseDAL.common
{
    public class sqlHelper
    {
        private String connectionString;

        public sqlHelper(String connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataSet getTablesData(String sql)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // Fill opens and closes the connection itself, and the using block disposes it.
                new SqlDataAdapter(sql, conn).Fill(ds);
            }
            return ds;
        }

        public DataTable getTableData(String sql)
        {
            // A query that returns no result set leaves the DataSet without tables, so this index
            // throws.
            return getTablesData(sql).Tables[0];
        }
    }
}
