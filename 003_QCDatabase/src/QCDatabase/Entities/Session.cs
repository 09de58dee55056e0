/*
 * Describes one running client session: a new ID, the local start time, and the hardware ID and IP
 * address read from QuickCalc globals when it is constructed.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class Session
    {
        public Session()
        {
            SessionID = Guid.NewGuid();
            StartTime = DateTime.Now;
            HardwareID = QuickCalc.Globals.TheInstance.Activation.HardwareID;
            IPAddress = QuickCalc.Globals.IPAddress;
            // Starts as Guid.Empty; no user is set at construction.
            UserID = Guid.Empty;
        }

        [Key, Column(Order = 1)]
        public Guid SessionID { get; set; }
        public DateTime StartTime { get; set; }
        public Guid UserID { get; set; }
        public Guid CurrentProjectID { get; set; }
        public Guid CurrentCatalogueID { get; set; }
        public string HardwareID { get; set; }
        public string IPAddress { get; set; }

    }
}
