/*
 * Reads a delimited text file line by line. Each line is split on the descriptor's delimiter, and
 * fields are picked by index into a row. Header rows are dropped on the first read. The
 * StreamReader is opened in Initialize, read one line per record, and closed in Close.
 */
using System.Data;
using System.IO;

namespace TransferEng
{
    public class ImportDelimetedFormat : ImportBase
    {
        string m_sFileName;
        public string FileName
        {
            get
            {
                return m_sFileName;
            }
            set
            {
                m_sFileName = value;
            }
        }

        StreamReader m_srImport;

        /// <summary>
        /// Copies the delimiter and header count from the descriptor, so RowsToSkip can be zeroed
        /// here without changing the descriptor.
        /// </summary>
        public ImportDelimetedFormat(XMLDescriptor def, string sFileName)
        {
            XMLImportDescriptor = def;
            FileName = sFileName;
            Delimiter = def.Delimiter;
            RowsToSkip = def.RowsToSkip;
        }

        public char Delimiter { get; set; }

        /// <summary>
        /// The number of header rows that the first ReadRecord call reads past.
        /// </summary>
        public int RowsToSkip { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            m_srImport = new StreamReader(FileName);
        }

        /// <summary>
        /// StartPos is used as a zero-based field index, and Length is ignored. For the line
        /// "7,Ann,NY", a column at StartPos 1 gets "Ann". A line with fewer fields than an index
        /// throws, and the engine handles that as a record error.
        /// </summary>
        private DataRow ParseRecord(string sRecord)
        {
            DataRow dr = GetNewRow();
            string[] fields = sRecord.Split(Delimiter);
            foreach (XMLColumn col in XMLImportDescriptor.GetXmlColumns())
            {
                dr[col.Name] = fields[col.StartPos];
                if (col.Trim)
                {
                    dr[col.Name] = dr[col.Name].ToString().Trim();
                }
            }
            return (dr);
        }

        public override DataRow ReadRecord()
        {
            string line = m_srImport.ReadLine();
            // skip rows in import.
            // Default is 0
            if (RowsToSkip > 0)
            {
                // loop through rows
                for (int i = 0; i < RowsToSkip; i++)
                {
                    // read line.
                    line = m_srImport.ReadLine();
                }
                // reset skip rows so we only do it on the first read
                RowsToSkip = 0;
            }

            if (line == null)
            {
                return (null);
            }
            DataRow dr = ParseRecord(line);
            return (dr);
        }

        public override void Close()
        {
            m_srImport.Close();
        }

    }
}
