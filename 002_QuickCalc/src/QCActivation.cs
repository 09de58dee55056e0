using System;
using System.Drawing;
using Licence;
using QCActivation;

namespace QuickCalc
{
    /// <summary>
    /// The licence of this copy. Only the licence server can activate a serial; until it does,
    /// the copy is the demo with the values below.
    /// </summary>
    public class QCActivation
    {
        private readonly LicenceServer _Server = new LicenceServer();

        public QCActivation(string serialNumber)
        {
            // The computer's name identifies it to the licence server and in the sessions.
            HardwareID = Environment.MachineName;
            Activate(serialNumber);
        }

        public ActivationResult Activate(string serialNumber)
        {
            SerialNumber = serialNumber;
            var result = _Server.Activate(SerialNumber, HardwareID);
            IsActivated = result == ActivationResult.NoError;
            return result;
        }

        public void DeactivateCurrentSerial()
        {
            _Server.Deactivate(SerialNumber, HardwareID);
            IsActivated = false;
        }

        public bool IsActivated { get; private set; }
        public string SerialNumber { get; private set; }
        public string HardwareID { get; }
        public QuickCalcVersions VersionType { get; } = QuickCalcVersions.Demo;
        public QuickCalcFeatures EnabledFeatures { get; } = QuickCalcFeatures.None;

        // No file names the demo's element limit; 10 is chosen here. Adding elements to a project
        // asks for the activation once the project holds more.
        public int MaxAllowedProjectElements { get; } = 10;

        // 0.0.0.0: no licence caps the versions the updater offers.
        public Version MaxAllowedVersion { get; } = new Version(0, 0, 0, 0);
        public Version MaxAllowedVersionLocal { get; } = new Version(0, 0, 0, 0);

        public string CustomerName { get; } = "";
        public string CustomerEmail { get; } = "";
        public string CustomerInfoLine1 { get; } = "";
        public string CustomerInfoLine2 { get; } = "";
        public string CustomerInfoLine3 { get; } = "";
        public string CustomerInfoLine4 { get; } = "";
        public Bitmap CustomerLogo { get; }
    }
}

namespace QCActivation
{
    /// <summary>
    /// The version types of a licence. The updater calls this enum ElbeVanVersions; a using alias
    /// reaches no further than its own file, so the updater names this enum instead.
    /// </summary>
    public enum QuickCalcVersions
    {
        UnverifiedDemo,
        Demo,
        Educational,
        FullVersion,
        Basic,
        BetaVersion
    }
}
