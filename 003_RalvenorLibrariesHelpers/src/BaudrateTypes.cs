namespace Ralvenor.Libraries.Helpers
{
    public enum BaudrateTypes
    {
        _300_bps = 300,
        _600_bps = 600,
        _1200_bps = 1200,
        _2400_bps = 2400,
        _4800_bps = 4800,
        _9600_bps = 9600,
        _19200_bps = 19200,
        _38400_bps = 38400,
        _57600_bps = 57600,
        _115200_bps = 115200,
        _128000_bps = 128000
    }
}
