/*
 * Describes one import column and its export mapping, as read from a definition's import and
 * export elements.
 */
namespace TransferEng
{
    public class XMLColumn
    {
        string m_sName;
        public string Name
        {
            get
            {
                return m_sName;
            }
            set
            {
                m_sName = value;
            }
        }

        /// <summary>
        /// A character offset for fixed-width input and a zero-based field index for delimited
        /// input.
        /// </summary>
        int m_nStart;
        public int StartPos
        {
            get
            {
                return m_nStart;
            }
            set
            {
                m_nStart = value;
            }
        }

        /// <summary>
        /// Used only for fixed-width input. It is 0 when the column has no length attribute.
        /// </summary>
        int m_nLength;
        public int Length
        {
            get
            {
                return m_nLength;
            }
            set
            {
                m_nLength = value;
            }
        }

        /// <summary>
        /// Null until an export mapping names this column, which keeps the column out of the export
        /// table.
        /// </summary>
        string m_sNameOut;
        public string NameOut
        {
            get
            {
                return m_sNameOut;
            }
            set
            {
                m_sNameOut = value;
            }
        }

        /// <summary>
        /// True unless an export mapping's trim attribute says otherwise.
        /// </summary>
        bool m_bTrim = true;
        public bool Trim
        {
            get
            {
                return m_bTrim;
            }
            set
            {
                m_bTrim = value;
            }
        }

    }
}
