/*
 * An empty view model with no state or commands, registered so views can bind to it.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace MeldeVel.ViewModel
{
    public class WebrequestRunningViewModel : ViewModelBase
    {
        #region Constructor

        public WebrequestRunningViewModel() { }

        #endregion
    }
}
