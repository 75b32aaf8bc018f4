/*
 * Offers NavigateTo for a view model and an OnNavigation event with NavigationEvent arguments.
 */
using System;
using GalaSoft.MvvmLight;
using MeldeVel.Services.Models;

namespace MeldeVel.Services.Interfaces
{
    public interface IGuiNavigationService
    {
        event EventHandler<NavigationEvent> OnNavigation;

        void NavigateTo(ViewModelBase viewToNatigateTo);
    }
}
