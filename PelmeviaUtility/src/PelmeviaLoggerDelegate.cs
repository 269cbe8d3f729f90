namespace Pelmevia.Utility
{
    /// <summary>
    /// Receives each log message with its level; the caller sets it on Engine.Logger.
    /// </summary>
    public delegate void PelmeviaLoggerDelegate(WtLogLevel level, string str);
}
