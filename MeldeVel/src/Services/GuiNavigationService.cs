/*
 * Asks for a page change by raising OnNavigation with the target view model. With no subscriber,
 * the call does nothing.
 */
using GalaSoft.MvvmLight;
using System;
using MeldeVel.Services.Interfaces;
using MeldeVel.Services.Models;

namespace MeldeVel.Services
{
    public class GuiNavigationService : IGuiNavigationService
    {

        public event EventHandler<NavigationEvent> OnNavigation;

        public void NavigateTo(ViewModelBase viewToNatigateTo)
        {
            OnNavigation?.Invoke(this, new NavigationEvent(viewToNatigateTo));
        }

    }
}
