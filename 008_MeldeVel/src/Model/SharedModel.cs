using GalaSoft.MvvmLight;
using Ralvenor.AppStartArguments.Model;
using MeldeVel.Model.Interfaces;

namespace MeldeVel.Model
{
    /// <summary>
    /// Model that can be shared between all pages. There will be only one instance of this model. 
    /// </summary>
    public class SharedModel : ObservableObject, IDataModel
    {
        private RegistrationToolStartArguments _Args = new RegistrationToolStartArguments();

        public RegistrationToolStartArguments Args
        {
            get { return _Args; }
            set { Set(() => Args, ref _Args, value); }
        }

        public void Reset()
        {
        }
    }
}
