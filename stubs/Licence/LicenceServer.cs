// Stands in for the licence server that the program's activation (QuickCalc.QCActivation) asks.
// The real server can't be had here. This one holds no licence, so it refuses every serial on
// every computer, and the program runs as its demo.

namespace Licence
{
    /// <summary>
    /// The server's answers; their names are the suffixes of the program's Text_Activation_ texts.
    /// </summary>
    public enum ActivationResult
    {
        NoError,
        NoLicense
    }

    public class LicenceServer
    {
        /// <summary>
        /// Asks for the licence of the serial on the computer with the hardware ID.
        /// </summary>
        public ActivationResult Activate(string serialNumber, string hardwareId)
        {
            return ActivationResult.NoLicense;
        }

        /// <summary>
        /// Releases the serial on the computer. Nothing was activated here, so nothing is held.
        /// </summary>
        public void Deactivate(string serialNumber, string hardwareId)
        {
        }
    }
}
