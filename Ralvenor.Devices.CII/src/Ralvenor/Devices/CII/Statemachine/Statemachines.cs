/*
 * Runs CII reception as two polled state machines that advance only when the caller invokes
 * ExecuteStatemachine. The main machine checks the driver connection on each call. While the
 * connection is up, it steps the data processing machine once. When the connection is down, it
 * resets both machines to their initial states. The data processing machine walks from startup to
 * waiting, then reads frames until one is complete. It decodes the frame and hands each full DLMS
 * message to a callback. The shared base raises OnStateChanged only when the state really changes.
 */
using System;
using Ralvenor.Devices.CII.Statemachine.Interfaces;
using Ralvenor.Devices.CII.Statemachine.Model;
using Ralvenor.Drivers.CII;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Devices.CII.Statemachine
{
    /// <summary>
    /// TState is constrained to struct, so the Equals check in SetState compares values and never
    /// meets a null state.
    /// </summary>
    internal abstract class StatemachineBase<TState> : IStatemachine where TState : struct
    {
        private readonly TState initialState;

        /// <summary>
        /// Raised synchronously on the thread that calls SetState, after State already holds the
        /// new value.
        /// </summary>
        public event EventHandler<StateChangedEvent> OnStateChanged;

        public TState State { get; private set; }

        protected StatemachineBase(TState initialState)
        {
            this.initialState = initialState;
            State = initialState;
        }

        public abstract void ExecuteStatemachine();

        public virtual void Reset()
        {
            SetState(initialState);
        }

        protected void SetState(TState newState)
        {
            // Repeated requests for the current state are dropped. For example, MainStatemachine
            // requests ConnectedRunning on every poll, but the event fires only on the first one
            // after a reset.
            if (State.Equals(newState))
            {
                return;
            }
            var oldState = State;
            State = newState;
            OnStateChanged?.Invoke(this, new StateChangedEvent(oldState, newState));
        }
    }

    /// <summary>Runs the data processing while the physical connection is up.</summary>
    internal class MainStatemachine : StatemachineBase<StmMainStateTypes>
    {
        private readonly DriverCII driver;
        private readonly IStatemachine dataProcessing;

        public MainStatemachine(DriverCII driver, IStatemachine dataProcessing) : base(StmMainStateTypes.Disconnnected)
        {
            this.driver = driver;
            this.dataProcessing = dataProcessing;
        }

        public override void ExecuteStatemachine()
        {
            // When the link drops, both machines return to their initial states, so after a
            // reconnect data processing restarts from Stopped.
            if (!driver.IsConnected())
            {
                Reset();
                return;
            }
            SetState(StmMainStateTypes.ConnectedRunning);
            dataProcessing.ExecuteStatemachine();
        }

        public override void Reset()
        {
            // The child is reset before this machine's own state, so the child's state-change
            // event fires first.
            dataProcessing.Reset();
            base.Reset();
        }
    }

    /// <summary>Receives CII frames, decodes them and hands on each complete DLMS message.</summary>
    internal class DataProcessingStatemachine : StatemachineBase<StmDataProcessingStateTypes>
    {
        private readonly DriverCII driver;
        private readonly Action<DlmsMessageDTO> onMessageReceived;

        /// <summary>
        /// Starting in Stopped means two calls pass before the machine first checks for incoming
        /// data.
        /// </summary>
        public DataProcessingStatemachine(DriverCII driver, Action<DlmsMessageDTO> onMessageReceived) : base(StmDataProcessingStateTypes.Stopped)
        {
            this.driver = driver;
            this.onMessageReceived = onMessageReceived;
        }

        /// <summary>
        /// Each call makes at most one transition, so a frame needs several polls to travel from
        /// waiting to decoded.
        /// </summary>
        public override void ExecuteStatemachine()
        {
            switch (State)
            {
                case StmDataProcessingStateTypes.Stopped:
                    SetState(StmDataProcessingStateTypes.Initializing);
                    break;
                case StmDataProcessingStateTypes.Initializing:
                    SetState(StmDataProcessingStateTypes.IdleWaiting);
                    break;
                case StmDataProcessingStateTypes.IdleWaiting:
                    // Stays in IdleWaiting without raising an event until the driver reports data.
                    if (driver.IsDataIncomming())
                    {
                        SetState(StmDataProcessingStateTypes.ReceivingData);
                    }
                    break;
                case StmDataProcessingStateTypes.ReceivingData:
                    var receiveResult = driver.ReadIncommingCiiFrame();
                    if (receiveResult == ReceiveResultType.Passed)
                    {
                        SetState(StmDataProcessingStateTypes.ProcessingData);
                    }
                    else if (receiveResult != ReceiveResultType.PassedReadMoreData)
                    {
                        SetState(StmDataProcessingStateTypes.IdleWaiting);
                    }
                    break;
                case StmDataProcessingStateTypes.ProcessingData:
                    // An incomplete block transfer waits in IdleWaiting for its next block.
                    var decodeResult = driver.DecodeReceivedDlmsData();
                    // Set before the callback runs, so the machine is already back in IdleWaiting
                    // if the callback throws.
                    SetState(StmDataProcessingStateTypes.IdleWaiting);
                    if (decodeResult == DecodeResultType.PassedFullMessage)
                    {
                        // Runs on the polling thread, so a slow handler delays the next
                        // ExecuteStatemachine step.
                        onMessageReceived(driver.GetReceivedDlmsMessage());
                    }
                    break;
            }
        }
    }
}
