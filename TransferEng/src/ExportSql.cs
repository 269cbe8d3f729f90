/*
 * Writes each row to a database through the shared WtDbConnectionMgr, using the descriptor's
 * select, update and insert commands as an upsert. Initialize configures the connection manager
 * and runs the optional start command once. WriteRecord then fills each command's #column#
 * placeholders from the row.
 */
using System.Data;
using Pelmevia.DataAccess;

namespace TransferEng
{
    public class ExportSql : ExportBase
    {
        public ExportSql(XMLDescriptor def)
        {
            XMLExportDescriptor = def;
            TransferFormatType = def.ExportFormatType;
        }

        /// <summary>
        /// The connection settings are static on WtDbConnectionMgr, so they apply to every later
        /// ExecuteSql call in the process until they are changed.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // set strings in SQL mgr
            // we can use the singleton class here because this app is not multithreaded
            WtDbConnectionMgr.ConnectionString = XMLExportDescriptor.ConnectionString;
            WtDbConnectionMgr.DatabaseName = XMLExportDescriptor.Database;
            WtDbConnectionMgr.CommandTimeout = 300;

            RunAtStart();
        }

        public void RunAtStart()
        {
            // Runs when the definition had a run_at_start_cmd element; its text is executed as
            // written.
            if (XMLExportDescriptor.RunAtStartSql != null)
            {
                WtDbConnectionMgr.ExecuteSql(XMLExportDescriptor.RunAtStartSql);
            }
        }

        /// <summary>
        /// Replaces each #Name# token with the row's value for that column, passed through
        /// FixQuotes. The names are the import column names, because the row comes from the
        /// importer's table. With id = 42, "WHERE id='#id#'" becomes "WHERE id='42'". Tokens that
        /// match no column stay in place. The finished text is logged at Trace level.
        /// </summary>
        private string PrepareSqlStatement(string sStmt, DataRow dr)
        {
            string sReturn = sStmt;
            foreach (DataColumn col in dr.Table.Columns)
            {
                string sFld = "#" + col.ColumnName + "#";
                sReturn = sReturn.Replace(sFld, WtSqlBase.FixQuotes(dr[col.ColumnName].ToString()));
            }

            ImportExportBase.Log(Pelmevia.Utility.WtLogLevel.Trace, sReturn);

            return (sReturn);
        }

        /// <summary>
        /// With a select command, a result with any rows sends the record to the update command,
        /// and no rows sends it to insert. Without a select command, every record goes to insert. A
        /// found record with no update command is not written.
        /// </summary>
        public override void WriteRecord(DataRow dr)
        {
            bool bSelectFound = false;

            string sSql = "";
            if (XMLExportDescriptor.SelectSql != null && XMLExportDescriptor.SelectSql.Length > 0)
            {
                sSql = PrepareSqlStatement(XMLExportDescriptor.SelectSql, dr);
                WtSqlResults res = WtDbConnectionMgr.ExecuteSql(sSql);
                if (res.RowCount > 0)
                {
                    bSelectFound = true;
                }
            }

            if (bSelectFound)
            {
                // there is an update command and record was found
                if ((XMLExportDescriptor.UpdateSql != null) && (XMLExportDescriptor.UpdateSql.Length > 0))
                {
                    sSql = PrepareSqlStatement(XMLExportDescriptor.UpdateSql, dr);
                    WtDbConnectionMgr.ExecuteSql(sSql);
                }
            }
            else
            {
                // there is an insert command
                if ((XMLExportDescriptor.InsertSql != null) && (XMLExportDescriptor.InsertSql.Length > 0))
                {
                    sSql = PrepareSqlStatement(XMLExportDescriptor.InsertSql, dr);
                    WtDbConnectionMgr.ExecuteSql(sSql);
                }
            }

        }
    }
}
