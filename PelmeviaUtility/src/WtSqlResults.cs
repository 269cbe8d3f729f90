namespace Pelmevia.DataAccess
{
    /// <summary>
    /// What WtDbConnectionMgr.ExecuteSql hands back: the number of rows the statement returned.
    /// </summary>
    public class WtSqlResults
    {
        int m_nRowCount = 0;
        public int RowCount
        {
            get
            {
                return m_nRowCount;
            }
            set
            {
                m_nRowCount = value;
            }
        }
    }
}
