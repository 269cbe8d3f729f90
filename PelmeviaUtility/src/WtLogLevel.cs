namespace Pelmevia.Utility
{
    /// <summary>
    /// The levels at which the transfer engine hands a message to its PelmeviaLoggerDelegate:
    /// Error for a failed record, Trace for each prepared SQL statement.
    /// </summary>
    public enum WtLogLevel
    {
        Error,
        Trace
    }
}
