using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Windows.Input;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Services;

namespace Ralvenor.CIITerminal.ViewModel
{
    /// <summary>
    /// SubMenuEntryViewModel
    /// </summary>
    public class SubMenuEntryViewModel : ViewModelBase
    {
        #region private members

        /// <summary>
        /// Interface to a navigation service
        /// </summary>
        private IGuiNavigationService _navigationService;

        /// <summary>
        /// Interface to a data service
        /// </summary>
        private IGuiDataService _dataService;

        private string _textToShow = "TBD...";

        private string _iconToShow = "gondola";

        private bool _isSelectedItem;

        private string _itemIdentifier = string.Empty;

        private NavigationMainViewType _subMenuType;
        #endregion


        #region public members

        /// <summary>
        /// Gets or sets the ICommand for submenu button click.
        /// </summary>
        public ICommand SubMenuButtonClickedCommand { get; private set; }


        /// <summary>
        /// Gets an instance of <see cref="Model.CIITerminalModel"/>.
        /// </summary>
        public CIITerminalModel Model { get; private set; }


        /// <summary>
        /// Gets or sets the text to show in the sub menu element.
        /// </summary>
        public string TextToShow
        {
            get
            {
                return _textToShow;
            }
            set
            {
                _textToShow = value;
                RaisePropertyChanged<string>(() => TextToShow);
            }
        }


        /// <summary>
        /// Gets or sets the icon to show in the sub menu element.
        /// </summary>
        public string IconToShow
        {
            get
            {
                return _iconToShow;
            }
            set
            {
                _iconToShow = value;
                RaisePropertyChanged<string>(() => IconToShow);
            }
        }


        /// <summary>
        /// Gets or sets some identifier for this element.
        /// </summary>
        public string ItemIdentifier
        {
            get
            {
                return _itemIdentifier;
            }
            set
            {
                _itemIdentifier = value;
                RaisePropertyChanged<string>(() => ItemIdentifier);
            }
        }

        /// <summary>
        /// Gets or sets a flag whether this sub menu element is the sleected one.
        /// </summary>
        public bool IsSelectedItem
        {
            get
            {
                return _isSelectedItem;
            }
            set
            {
                _isSelectedItem = value;
                RaisePropertyChanged<bool>(() => IsSelectedItem);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="NavigationMainViewType"/> value representing this menu section.
        /// </summary>
        public NavigationMainViewType SubMenuType
        {
            get
            {
                return _subMenuType;
            }

            set
            {
                _subMenuType = value;
                RaisePropertyChanged<NavigationMainViewType>(() => SubMenuType);
            }
        }

        #endregion




        /// <summary>
        /// Constructor
        /// </summary>
        public SubMenuEntryViewModel(IGuiNavigationService navigationService, IGuiDataService dataService)
        {
            _navigationService = navigationService;
            _dataService = dataService;

            SubMenuButtonClickedCommand = new RelayCommand(SubMenuButtonClickedCommandHandler);

            _navigationService.OnNavigation += NavigationService_OnNavigation;

            // init model
            this.Model = _dataService.GetCIITerminalModel();
        }



        /// <summary>
        /// Initialize some text and icon.
        /// </summary>
        public void InitValues(string identifier, string text, string icon, NavigationMainViewType type)
        {
            ItemIdentifier = identifier;
            TextToShow = ConvertLineBreaks(text);
            IconToShow = icon;
            SubMenuType = type;
        }


        /// <summary>
        /// Convert line breaks contained int the resources to WPF text behaviour
        /// </summary>
        private string ConvertLineBreaks(string text)
        {
            return text.Replace("\\n ", "\n").Replace("\\n", "\n");
        }

        /// <summary>
        /// Submenu button clicked handler
        /// </summary>
        private void SubMenuButtonClickedCommandHandler()
        {
            _navigationService.NavigateTo(SubMenuType, ItemIdentifier);
        }


        /// <summary>
        /// Handle navigation event.
        /// </summary>
        private void NavigationService_OnNavigation(object sender, NavigationEventData e)
        {
            //
            // Only handle this navigation event if the target view is this one.
            //
            if (SubMenuType == e.MainView)
            {
                IsSelectedItem = e.NavigateToItem == ItemIdentifier;
            }
        }


    }
}
