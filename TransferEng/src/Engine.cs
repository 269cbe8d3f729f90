/*
 * Runs one transfer. It loads the named definition from an XML descriptor file, builds an importer
 * from its import format and an SQL exporter from its export format, then reads, translates and
 * writes records until the input runs out. Callers can hook RequestDBConectInfo to supply
 * connection details, PreTranslateEvent to see each row before it is written, and
 * PostTranslateEvent to see it after. A failed record is logged and the loop moves on, unless the
 * definition sets TerminateOnError, in which case the transfer stops with an exception.
 */
using System;
using System.Data;
using Pelmevia.DataAccess;
using Pelmevia.Utility;

namespace TransferEng
{
    public class Engine
    {
        private static PelmeviaLoggerDelegate m_Logger;
        /// <summary>
        /// Setting the logger also hands it to ImportExportBase, so the engine, importers and
        /// exporters all write through the same delegate.
        /// </summary>
        public static PelmeviaLoggerDelegate Logger
        {
            get
            {
                return m_Logger;
            }
            set
            {
                m_Logger = value;
                ImportExportBase.Logger = m_Logger;
            }
        }
        /// <summary>
        /// Does nothing while no logger is set.
        /// </summary>
        public static void Log(WtLogLevel level, string str)
        {
            if (m_Logger != null)
            {
                m_Logger(level, str);
            }
        }

        public delegate bool TransferCallback(DataRow dr, TranslationArgs arg);
        /// <summary>
        /// Handlers get the row object itself, so field changes made in PreTranslateEvent reach the
        /// row that WriteRecord receives.
        /// </summary>
        public event TransferCallback PreTranslateEvent;
        public event TransferCallback PostTranslateEvent;

        public delegate void GetConnectionString(TranslationArgs arg);
        /// <summary>
        /// Raised only for SQL exports. A handler that fills ConnectionString replaces the
        /// descriptor's connection string and database for this run, while leaving it empty keeps
        /// the values from the XML.
        /// </summary>
        public event GetConnectionString RequestDBConectInfo;

        string m_sXmlFileName = "";
        string m_sDefinitionName = "";
        string m_sInputFileName = "";
        string m_sOutputFileName = "";

        ImportBase m_Import;
        ExportBase m_Export;

        /// <summary>
        /// Stores the arguments for a later call to the parameterless DoTransfer.
        /// </summary>
        public void SetParmsForTransfer(string sXmlFile, string sDefinitionName, string sInputFile, string sOutputFile)
        {
            m_sXmlFileName = sXmlFile;
            m_sDefinitionName = sDefinitionName;
            m_sInputFileName = sInputFile;
            m_sOutputFileName = sOutputFile;
        }

        public void DoTransfer(string sXmlFile, string sDefinitionName, string sInputFile, string sOutputFile)
        {
            m_sXmlFileName = sXmlFile;
            m_sDefinitionName = sDefinitionName;
            m_sInputFileName = sInputFile;
            m_sOutputFileName = sOutputFile;
            DoTransfer();
        }

        public void DoTransfer()
        {
            // Initial load of data definition
            XMLDescriptorMgr descMgr = new XMLDescriptorMgr();
            // GetDefinition throws if the file holds no definition with this name.
            descMgr.LoadXMLDescriptors(m_sXmlFileName);
            XMLDescriptor descr = descMgr.GetDefinition(m_sDefinitionName);

            // create Import and Export objects
            m_Import = null;
            m_Export = null;
            // Any import format other than fixed or delimited leaves m_Import null.
            switch (descr.ImportFormatType)
            {
                case FormatType.FixedFile:
                    m_Import = new ImportFixedFormat(descr, m_sInputFileName);
                    break;
                case FormatType.DelimitedFile:
                    m_Import = new ImportDelimetedFormat(descr, m_sInputFileName);
                    break;
                default:
                    break;
            }

            // Only SQL exports are built. Any other export format leaves m_Export null, and the
            // loop below then processes no records.
            switch (descr.ExportFormatType)
            {
                case FormatType.SQLDatabase:
                    TranslationArgs args = new TranslationArgs();
                    if (RequestDBConectInfo != null)
                    {
                        RequestDBConectInfo(args);
                    }

                    if (args.ConnectionString != null && args.ConnectionString.Length > 0)
                    {
                        descr.ConnectionString = args.ConnectionString;
                        descr.Database = args.DatabaseName;
                    }

                    m_Export = new ExportSql(descr);
                    break;
                default:
                    break;
            }

            // This runs before the try block, so if it throws, the finally below is not reached.
            if (m_Import != null)
            {
                m_Import.Initialize();
            }
            // The input file is released however the transfer ends.
            try
            {
                // A failure in export Initialize, including its start command, propagates from
                // here after the importer is closed.
                if (m_Export != null)
                {
                    m_Export.Initialize();
                }

                bool bContinue = true;
                int nRecordCount = 0;
                TranslationArgs tArgs = new TranslationArgs();
                tArgs.Definition = descr.Name;
                // nRecordCount starts at 1 on the first pass, so it numbers the record being read,
                // not counting skipped header rows. The pass that reaches end of input also
                // increments it. tArgs is one object reused for every record, with RecordCount
                // updated on each pass.
                while (bContinue && (m_Import != null) && (m_Export != null))
                {
                    nRecordCount++;
                    tArgs.RecordCount = nRecordCount;
                    try
                    {
                        // A null row means end of input and ends the loop.
                        DataRow dr = Translate();
                        if (dr != null)
                        {
                            m_Export.WriteRecord(dr);
                            if (PostTranslateEvent != null)
                            {
                                PostTranslateEvent(dr, tArgs);
                            }
                        }
                        else
                        {
                            bContinue = false;
                        }
                    }
                    catch (WtDbException dbExce)
                    {
                        // Database errors are logged together with their inner exception's
                        // message. With TerminateOnError the same exception is rethrown; otherwise
                        // the loop reads the next record.
                        Log(WtLogLevel.Error, ("Line Number: " + nRecordCount + " in definition: " + descr.Name + "\n  " + dbExce.Message + " Terminatate On Error = " + descr.TerminateOnError));
                        if (dbExce.InnerException != null)
                        {
                            Log(WtLogLevel.Error, dbExce.InnerException.Message);
                        }

                        if (descr.TerminateOnError)
                        {
                            bContinue = false;
                            throw (dbExce);

                        }

                    }
                    catch (Exception exce)
                    {
                        // Any other error, such as a delimited line with too few fields, is
                        // logged. With TerminateOnError it is replaced by a TransferException with
                        // the TerminateOnError code; otherwise the failing line has already been
                        // consumed and the next one is read.
                        Log(WtLogLevel.Error, ("Line Number: " + nRecordCount + " in definition: " + descr.Name + "\n  " + exce.Message + " Terminatate On Error = " + descr.TerminateOnError));
                        if (descr.TerminateOnError)
                        {
                            bContinue = false;
                            throw (new TransferException(TransferException.enumErrorCodes.TerminateOnError, "Error Processing Record. Terminating Transfer"));
                        }
                    }

                }
            }
            finally
            {
                if (m_Import != null)
                {
                    m_Import.Close();
                }
            }
        }

        /// <summary>
        /// Reads one row and raises PreTranslateEvent with a fresh args object holding only the
        /// definition name, so RecordCount there stays 0. Requires m_Import to be set and
        /// initialized, as DoTransfer does.
        /// </summary>
        public DataRow Translate()
        {
            DataRow dr = m_Import.ReadRecord();
            if (dr == null)
            {
                return (null);
            }

            TranslationArgs args = new TranslationArgs();
            args.Definition = m_Import.XMLImportDescriptor.Name;
            if (PreTranslateEvent != null)
            {
                PreTranslateEvent(dr, args);
            }

            return (dr);
        }
    }
}
