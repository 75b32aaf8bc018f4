/*
 * Gives GUI code the shared terminal model and a way to reset the data models.
 */
namespace Ralvenor.CIITerminal.Services
{
    public interface IGuiDataService
    {
        Model.CIITerminalModel GetCIITerminalModel();

        void ResetDataModels();
    }
}
