/*
 * Empty view model that adds only a parameterless constructor to ViewModelBase.
 */
using GalaSoft.MvvmLight;
using Ralvenor.Std.Libraries.Providers.Registration.Model;

namespace MeldeVel.ViewModel
{
    public class WebrequestPassedViewModel : ViewModelBase
    {
        public WebrequestPassedViewModel()
        {
        }
    }
}
