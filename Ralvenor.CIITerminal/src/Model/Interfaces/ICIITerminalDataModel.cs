/*
 * Contract for data models that can be cleared back to a reset state.
 */
namespace Ralvenor.CIITerminal.Model.Interfaces
{
    internal interface ICIITerminalDataModel
    {
        void Reset();
    }
}
