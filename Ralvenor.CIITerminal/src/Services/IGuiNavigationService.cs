/*
 * Contract for navigation that moves to a main view and item and raises OnNavigation.
 */
using System;
using Ralvenor.CIITerminal.Helpers;

namespace Ralvenor.CIITerminal.Services
{
    public interface IGuiNavigationService
    {
        event EventHandler<NavigationEventData> OnNavigation;

        /// <summary>
        /// toItem holds a navigation item identifier, such as the NAV_ constants in AppConstants.
        /// </summary>
        void NavigateTo(NavigationMainViewType mainView, string toItem);
    }
}
