namespace Ralvenor.Devices.CII.Statemachine
{
    public enum StmMainStateTypes
    {
        Disconnnected,          //!< No connection of any kind...
        ConnectedRunning        //!< Running, meaning data possibly is processed...
    }
}
