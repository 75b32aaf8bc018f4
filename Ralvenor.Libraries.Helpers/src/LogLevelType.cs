/*
 * Three logging levels, valued 0 to 2; Info is the default value.
 */
namespace Ralvenor.Libraries.Helpers
{
    public enum LogLevelType
    {
        Info = 0,
        Debug = 1,
        Trace = 2
    }
}
