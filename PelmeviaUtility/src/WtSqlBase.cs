namespace Pelmevia.DataAccess
{
    public class WtSqlBase
    {
        /// <summary>
        /// Doubles each single quote, so that the value can stand inside a '...' literal.
        /// </summary>
        public static string FixQuotes(string sValue)
        {
            return (sValue.Replace("'", "''"));
        }
    }
}
