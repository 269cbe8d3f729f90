/*
 * Runs one SQL text through Npgsql and counts the rows it returns across all of its result sets.
 * The three static settings are process-wide and are read again on every ExecuteSql call, so they
 * must be set before the first call, and a later change affects every caller. Each call parses
 * ConnectionString, swaps in DatabaseName when it is non-empty, and opens and closes its own
 * connection inside using blocks. Any failure along that path, including a connection string that
 * does not parse, is wrapped in WtDbException.
 */
using System;
using Npgsql;

namespace Pelmevia.DataAccess
{
    /// <summary>
    /// Runs SQL statements, exactly as they are given, on the PostgreSQL database that
    /// ConnectionString and DatabaseName name. Each call opens its own connection from the pool.
    /// </summary>
    public static class WtDbConnectionMgr
    {
        /// <summary>
        /// Shared by every caller and read fresh at each ExecuteSql.
        /// </summary>
        static string m_sConnectionString = "";
        public static string ConnectionString
        {
            get
            {
                return m_sConnectionString;
            }
            set
            {
                m_sConnectionString = value;
            }
        }

        /// <summary>
        /// Empty keeps the connection string's own database; a non-empty value replaces its
        /// Database key, so "Host=h;Database=a" with DatabaseName "b" connects to b.
        /// </summary>
        static string m_sDatabaseName = "";
        public static string DatabaseName
        {
            get
            {
                return m_sDatabaseName;
            }
            set
            {
                m_sDatabaseName = value;
            }
        }

        /// <summary>
        /// Seconds, copied onto each NpgsqlCommand; 30 is the starting value until a caller changes
        /// it.
        /// </summary>
        static int m_nCommandTimeout = 30;
        public static int CommandTimeout
        {
            get
            {
                return m_nCommandTimeout;
            }
            set
            {
                m_nCommandTimeout = value;
            }
        }

        /// <summary>
        /// Returns the number of rows that the statement returned. Any failure comes out as
        /// WtDbException with the provider's exception inside.
        /// </summary>
        public static WtSqlResults ExecuteSql(string sSql)
        {
            WtSqlResults res = new WtSqlResults();
            try
            {
                // The string is parsed here, inside the try, so a malformed ConnectionString also
                // comes out as WtDbException.
                NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(m_sConnectionString);
                if (!string.IsNullOrEmpty(m_sDatabaseName))
                {
                    builder.Database = m_sDatabaseName;
                }

                using (NpgsqlConnection conn = new NpgsqlConnection(builder.ConnectionString))
                {
                    conn.Open();
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sSql, conn))
                    {
                        cmd.CommandTimeout = m_nCommandTimeout;
                        // ExecuteReader is used for every kind of statement, so RowCount counts
                        // only returned rows; an INSERT or UPDATE leaves it at 0 whatever it
                        // changed.
                        using (NpgsqlDataReader reader = cmd.ExecuteReader())
                        {
                            // The do/while walks every result set, so "SELECT 1; SELECT 2" yields
                            // RowCount 2.
                            do
                            {
                                while (reader.Read())
                                {
                                    res.RowCount++;
                                }
                            }
                            while (reader.NextResult());
                        }
                    }
                }
            }
            catch (Exception exce)
            {
                // The message carries the whole SQL text, values included, with the provider's
                // exception kept as InnerException.
                throw (new WtDbException("Error executing SQL statement: " + sSql, exce));
            }

            return (res);
        }
    }
}
