using GalaSoft.MvvmLight;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Model;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.ViewModels
{
    public class VersionCheckViewModel : ViewModelBase
    {
        private VersionCheckModel _model = new VersionCheckModel();

        /// <summary>
        /// Gets or sets the model on which this view model is based
        /// </summary>
        public VersionCheckModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                RaisePropertyChanged(() => Model);
            }
        }
    }
}
