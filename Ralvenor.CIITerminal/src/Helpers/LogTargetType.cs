/*
 * Log targets whose level AppLogger.SetLogLevel can change at runtime.
 */
namespace Ralvenor.CIITerminal.Helpers
{
    public enum LogTargetType
    {
        Application = 0,
        TextLogFile = 1,
    }
}
