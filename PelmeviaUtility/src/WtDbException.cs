using System;

namespace Pelmevia.DataAccess
{
    /// <summary>
    /// A failure of the database, with the provider's exception as InnerException.
    /// </summary>
    public class WtDbException : Exception
    {
        public WtDbException(string sMsg, Exception innerException)
            : base(sMsg, innerException)
        {
        }
    }
}
