/*
 * Event data carrying the states before and after a transition; both are boxed as object, so
 * handlers must cast them back to the state type they expect.
 */
using System;

namespace Ralvenor.Devices.CII.Statemachine.Model
{
    public class StateChangedEvent : EventArgs
    {
        public object OldState { get; private set; }
        public object NewState { get; private set; }

        public StateChangedEvent(object oldState, object newState)
        {
            OldState = oldState;
            NewState = newState;
        }
    }
}
