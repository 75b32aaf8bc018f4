using GalaSoft.MvvmLight;
using NLog;
using Ralvenor.Libraries.CIITerminal.Settings.Model;

namespace Ralvenor.CIITerminal.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpc</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class KeysConfigDialogViewModel : ViewModelBase
    {
        #region Object Attributes and Constructor

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public KeysConfigDialogViewModel()
        {
        }

        public void InitDialog(EncryptionModel originalConfig)
        {
            // Create local working copy of presented serial connection config
            Model = new EncryptionModel(originalConfig);
        }
        #endregion

        #region Properties
        public EncryptionModel Model { get; private set; }
        #endregion
    }
}
