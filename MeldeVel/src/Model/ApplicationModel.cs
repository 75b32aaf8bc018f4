/*
 * Groups the data models used by the application's pages and creates each one on first read, so no
 * getter returns null. A setter can replace a model, and assigning null makes the next read create
 * a fresh empty one. ResetDataModels calls Reset on all four models, creating any that were not
 * yet used.
 */
using GalaSoft.MvvmLight;
using Ralvenor.AppStartArguments.Model;
using MeldeVel.Model.Interfaces;

namespace MeldeVel.Model
{
    /// <summary>
    /// This model contains all models that are handled by the application pages.
    /// Every started page can have further sub view modelsand every view model can have view specific data model.
    /// </summary>
    public class ApplicationModel
    {
        private AddressDataModel _AddressData;
        private SharedModel _SharedData;
        private StartModel _StartModel;
        private RegistrationCodeModel codeModel;

        public AddressDataModel AddressData
        {
            get
            {
                if (_AddressData == null)
                {
                    _AddressData = new AddressDataModel();
                }
                return _AddressData;
            }
            set { _AddressData = value; }
        }

        public SharedModel SharedData
        {
            get
            {
                if (_SharedData == null)
                {
                    _SharedData = new SharedModel();
                }
                return _SharedData;
            }
            set { _SharedData = value; }
        }

        public StartModel StartModel
        {
            get
            {
                if (_StartModel == null)
                {
                    _StartModel = new StartModel();
                }
                return _StartModel;
            }
            set { _StartModel = value; }
        }

        public RegistrationCodeModel CodeModel
        {
            get
            {
                if (codeModel == null)
                {
                    codeModel = new RegistrationCodeModel();
                }
                return codeModel;
            }
            set { codeModel = value; }
        }

        /// <summary>
        /// SharedModel's Reset does nothing, and StartModel's clears only the title. As a result,
        /// the start arguments and the section flags survive this reset.
        /// </summary>
        public void ResetDataModels()
        {
            AddressData.Reset();
            SharedData.Reset();
            StartModel.Reset();
            CodeModel.Reset();
        }
    }
}
