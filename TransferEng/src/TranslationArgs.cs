/*
 * Carries values between the engine and its event handlers. It holds connection details a handler
 * may supply before an SQL export, and the definition name and record number passed to the
 * translate events.
 */
using System;

namespace TransferEng
{
    public class TranslationArgs : EventArgs
    {
        string m_sDatabaseName = string.Empty;
        public string DatabaseName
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
        /// Empty by default, which the engine treats as no override of the descriptor's connection
        /// settings.
        /// </summary>
        string m_sConnectionString = string.Empty;
        public string ConnectionString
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
        /// The engine sets this from 1 upward for PostTranslateEvent. It stays 0 in the args passed
        /// to PreTranslateEvent.
        /// </summary>
        int m_nRecordCount = 0;
        public int RecordCount
        {
            get
            {
                return m_nRecordCount;
            }
            set
            {
                m_nRecordCount = value;
            }
        }

        /// <summary>
        /// Set by the engine to the definition's name for both translate events.
        /// </summary>
        string m_sDefinition = "";
        public string Definition
        {
            get
            {
                return m_sDefinition;
            }
            set
            {
                m_sDefinition = value;
            }
        }

        bool m_bHandled = false;
        public bool Handled
        {
            get
            {
                return m_bHandled ;
            }
            set
            {
                m_bHandled = value;
            }
        }
    }
}
