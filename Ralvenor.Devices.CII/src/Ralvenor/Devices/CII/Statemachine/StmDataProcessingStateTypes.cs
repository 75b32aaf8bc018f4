namespace Ralvenor.Devices.CII.Statemachine
{
    public enum StmDataProcessingStateTypes
    {
        Stopped,            //!< Not doing anything
        Initializing,       //!< Initializing
        IdleWaiting,        //!< Doing nothing, waiting till data arrives...
        ReceivingData,		//!< Receive Data in progress
        ProcessingData		//!< Processing Data in progress
    }
}
