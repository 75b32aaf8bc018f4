/*
 * Declares a state machine contract with run and reset calls and a StateChangedEvent notification
 * event.
 */
using System;
using Ralvenor.Devices.CII.Statemachine.Model;

namespace Ralvenor.Devices.CII.Statemachine.Interfaces {
    public interface IStatemachine {
        event EventHandler<StateChangedEvent> OnStateChanged;
        void ExecuteStatemachine();
        void Reset();
    }
}
