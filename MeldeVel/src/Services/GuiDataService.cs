/*
 * Hands out one application model, created on the first call and returned unchanged afterwards, so
 * every consumer of this service reads and writes the same instance; ResetDataModels clears that
 * model in place rather than replacing it.
 */
using MeldeVel.Services.Interfaces;
using MeldeVel.Model;
using Ralvenor.Std.Libraries.Providers.Registration.Model;

namespace MeldeVel.Services
{
    public class GuiDataService : IGuiDataService
    {
        #region Private parameters

        private ApplicationModel _model;

        #endregion

        #region Public properties

        private ApplicationModel Model
        {
            get
            {
                if (_model == null)
                {
                    _model = new ApplicationModel();
                }

                return _model;
            }
            set
            {
                _model = value;
            }
        }

        #endregion

        #region Methods

        public ApplicationModel GetCommonModel()
        {
            return Model;
        }

        public void ResetDataModels()
        {
            Model.ResetDataModels();
        }

        #endregion
    }
}
