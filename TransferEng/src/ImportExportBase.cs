/*
 * Holds the static logger that importers and exporters write through. Engine.Logger sets it, and
 * Log does nothing until one is set.
 */
using Pelmevia.Utility;

namespace TransferEng
{
    public class ImportExportBase
    {
        private static PelmeviaLoggerDelegate m_Logger;
        public static PelmeviaLoggerDelegate Logger
        {
            get
            {
                return m_Logger;
            }
            set
            {
                m_Logger = value;
            }
        }
        public static void Log(WtLogLevel level, string str)
        {
            if (m_Logger != null)
            {
                m_Logger(level, str);
            }
        }
    }
}
