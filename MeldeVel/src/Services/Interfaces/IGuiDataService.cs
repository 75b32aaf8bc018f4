/*
 * Returns an ApplicationModel and offers a reset of the data models.
 */
using MeldeVel.Model;

namespace MeldeVel.Services.Interfaces
{
    public interface IGuiDataService
    {
        ApplicationModel GetCommonModel();

        void ResetDataModels();
    }
}
