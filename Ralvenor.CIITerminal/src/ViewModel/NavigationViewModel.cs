using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Services;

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
    public class NavigationViewModel : ViewModelBase
    {
        #region Object Attributes and Constructor

        private IGuiNavigationService _navigationService;


        public NavigationViewModel(IGuiNavigationService navigationService)
        {
            // Init services
            _navigationService = navigationService;

            // Init commands
            NavigationItemClickedCommand = new RelayCommand<string>(NavigationItemClickedCommandHandler);
        }
        #endregion

        #region Commands

        /// <summary>
        /// Gets the NavigationItemClickedCommand.
        /// Usage: <Button Command="{Binding Path=NavigationItemClickedCommand}" CommandParameter="MyParameter" />
        /// </summary>
        public ICommand NavigationItemClickedCommand
        {
            get;
            private set;
        }

        private void NavigationItemClickedCommandHandler(string clickedItem)
        {
            // Show navigation click (if navigation view is not bound the SeletedItem will be only set by navigation back) 
            if (clickedItem != Items.Close.NavigationKey)
            {
                SelectedItem = clickedItem;
            }

            // If navigation view is not bound the SeletedItem will be never set by navigation back
            _navigationService.NavigateTo(NavigationMainViewType.NavigationView, clickedItem);
        }
        #endregion

        #region Properties

        private string _selectedItem = Items.Home.NavigationKey;
        public string SelectedItem
        {
            get
            {
                return _selectedItem;
            }

            set
            {
                if (value != _selectedItem)
                {
                    _selectedItem = value;
                    RaisePropertyChanged(() => SelectedItem);
                }
            }
        }
        #endregion
    }
}
