namespace Ralvenor.Drivers.CII.Licensing.RalvenorInterfaceCheck
{
    /// <summary>
    /// An attached interface.
    /// </summary>
    public class RalvenorInterfaceModel
    {
        /// <summary>
        /// The serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// The description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The COM port.
        /// </summary>
        public string ComPort { get; set; }
    }
}
