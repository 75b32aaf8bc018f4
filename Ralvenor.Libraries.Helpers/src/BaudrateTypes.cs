/*
 * Supported serial baud rates; each member's value is the rate itself, so casting to int yields
 * it, e.g. 9600.
 */
namespace Ralvenor.Libraries.Helpers
{
    public enum BaudrateTypes
    {
        Baud300 = 300,
        Baud600 = 600,
        Baud1200 = 1200,
        Baud2400 = 2400,
        Baud4800 = 4800,
        Baud9600 = 9600,
        Baud19200 = 19200,
        Baud38400 = 38400,
        Baud57600 = 57600,
        Baud115200 = 115200,
        Baud128000 = 128000
    }
}
