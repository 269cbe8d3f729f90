/*
 * Defines the transfer format types and the base class for importers, which builds a table of
 * string columns named after the descriptor's import columns. The importers shown open their input
 * in Initialize, build rows on GetNewRow in ReadRecord, and release the input in Close.
 */
using System;
using System.Data;

namespace TransferEng
{
    public enum FormatType
    {
        /// <summary>
        /// The descriptor's default until a format attribute is parsed.
        /// </summary>
        NotSpecified = 0,
        FixedFile = 1,
        DelimitedFile = 2,
        SQLDatabase = 3
    }

    public abstract class ImportBase : ImportExportBase
    {
        XMLDescriptor m_XMLImportDescriptor;
        public XMLDescriptor XMLImportDescriptor
        {
            get
            {
                return m_XMLImportDescriptor;
            }
            set
            {
                m_XMLImportDescriptor = value;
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

        public abstract DataRow ReadRecord();

        /// <summary>
        /// Releases the input file that Initialize opened.
        /// </summary>
        public abstract void Close();

        public virtual void Initialize()
        {
            // The importers shown call this before opening their file, so a missing descriptor
            // fails before any input is touched.
            if (m_XMLImportDescriptor == null)
            {
                throw (new TransferException(TransferException.enumErrorCodes.XMLFileNotSet, "XML Descriptor file propert not set"));
            }

            // Duplicate column names make Columns.Add throw.
            foreach (XMLColumn col in XMLImportDescriptor.GetXmlColumns())
            {
                DataColumn dc = new DataColumn(col.Name, typeof(string));
                m_DataTable.Columns.Add(dc);
            }
        }
        /// <summary>
        /// The row is detached and has the columns Initialize added. Before Initialize it has no
        /// columns, and setting a field by name then throws.
        /// </summary>
        public DataRow GetNewRow()
        {
            return (m_DataTable.NewRow());
        }
    }
}
