/*
 * Base class for exporters. It holds the descriptor and format type, and Initialize checks that
 * the descriptor is set, then builds a table with one string column per mapped column, named by
 * its NameOut. Subclasses supply WriteRecord.
 */
using System.Data;

namespace TransferEng
{
    public abstract class ExportBase : ImportExportBase
    {
        XMLDescriptor m_XMLExportDescriptor;
        public XMLDescriptor XMLExportDescriptor
        {
            get
            {
                return m_XMLExportDescriptor;
            }
            set
            {
                m_XMLExportDescriptor = value;
            }
        }


        FormatType m_FormatType = FormatType.FixedFile;
        public FormatType TransferFormatType
        {
            get
            {
                return m_FormatType;
            }
            set
            {
                m_FormatType = value;
            }
        }

        DataTable m_DataTable = new DataTable();
        
        public virtual void Initialize()
        {
            // XMLExportDescriptor must be assigned before Initialize, as the ExportSql constructor
            // does.
            if (m_XMLExportDescriptor == null)
            {
                throw (new TransferException(TransferException.enumErrorCodes.XMLFileNotSet, "XML Descriptor file propert not set"));
            }

            foreach (XMLColumn col in XMLExportDescriptor.GetXmlColumns())
            {
                // Columns with no name_out mapping are left out. Two columns mapped to the same
                // name_out make Columns.Add throw.
                if (col.NameOut != null && col.NameOut.Length > 0)
                {
                    DataColumn dc = new DataColumn(col.NameOut, typeof(string));
                    m_DataTable.Columns.Add(dc);
                }
            }
        }

        public abstract void WriteRecord(DataRow dr);
    }
}
