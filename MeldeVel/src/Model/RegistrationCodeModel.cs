/*
 * Holds the registration code as one observable property. Reset sets it to an empty string rather
 * than null, raising a change notice if it differed.
 */
using GalaSoft.MvvmLight;
using MeldeVel.Model.Interfaces;

namespace MeldeVel.Model
{
    public class RegistrationCodeModel : ObservableObject, IDataModel
    {
        private string _RegistrationCode;

        public string RegistrationCode
        {
            get { return _RegistrationCode; }
            set { Set(() => RegistrationCode, ref _RegistrationCode, value); }
        }

        public void Reset()
        {
            this.RegistrationCode = string.Empty;
        }
    }
}
