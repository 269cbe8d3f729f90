/*
 * Reads a fixed-width text file line by line and cuts each column out by start position and length
 * into a row. The file is opened in Initialize and closed in Close.
 */
using System;
using System.Data;
using System.IO;

namespace TransferEng
{
    class ImportFixedFormat : ImportBase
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

        public ImportFixedFormat(XMLDescriptor def, string sFileName)
        {
            XMLImportDescriptor = def;
            FileName = sFileName;
        }

        public override void Initialize()
        {
            base.Initialize();
            m_srImport = new StreamReader(FileName);
        }

        private DataRow ParseRecord(string sRecord)
        {
            DataRow dr = GetNewRow();
            foreach (XMLColumn col in XMLImportDescriptor.GetXmlColumns())
            {
                // Padding first keeps short lines from throwing. For "AB" with StartPos 1 and
                // Length 4, the line becomes "AB   ", the slice is "B   ", and trimming gives "B".
                // A column with no length attribute has Length 0 and yields an empty string.
                dr[col.Name] = sRecord.PadRight(col.StartPos + col.Length).Substring(col.StartPos, col.Length);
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
