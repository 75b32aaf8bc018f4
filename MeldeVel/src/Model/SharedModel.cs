using GalaSoft.MvvmLight;
using Ralvenor.AppStartArguments.Model;
using MeldeVel.Model.Interfaces;
using Ralvenor.Std.Libraries.Providers.Registration.Utils;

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

        /// <summary>Registration functions on the registration files directory, set at start.</summary>
        public ToolFunctions ToolFunctions { get; set; }

        /// <summary>The same registration functions, as the registration steps call them.</summary>
        public ToolFunctions RalvenorAction => ToolFunctions;

        public void Reset()
        {
        }
    }
}
