using System;
using GalaSoft.MvvmLight;

namespace MeldeVel.Services.Models
{
    public class NavigationEvent : EventArgs
    {
        private ViewModelBase _ViewToNatigateTo;

        public ViewModelBase ViewToNatigateTo
        {
            get { return _ViewToNatigateTo; }
            set { this._ViewToNatigateTo = value; }
        }

        public NavigationEvent(ViewModelBase viewToNatigateTo)
        {
            ViewToNatigateTo = viewToNatigateTo;
        }
    }
}
