/*
 * Carries the view model that a navigation request points to. The constructor stores it unchecked,
 * so it can be null, and the setter allows replacing it later.
 */
using System;
using GalaSoft.MvvmLight;

namespace MeldeVel.Services.Models
{
    public class NavigationEvent : EventArgs
    {
        private ViewModelBase _ViewToNatigateTo;

        public ViewModelBase ViewToNavigateTo
        {
            get { return _ViewToNatigateTo; }
            set { this._ViewToNatigateTo = value; }
        }

        public NavigationEvent(ViewModelBase viewToNatigateTo)
        {
            ViewToNavigateTo = viewToNatigateTo;
        }
    }
}
