/*
 * Empty view model with no state or behavior beyond ViewModelBase.
 */
using GalaSoft.MvvmLight;

namespace MeldeVel.ViewModel
{
    public class WebrequestFailedViewModel : ViewModelBase
    {
        public WebrequestFailedViewModel()
        {
        }
    }
}
