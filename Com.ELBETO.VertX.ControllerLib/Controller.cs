using System;

namespace Com.ELBETO.VertX.ControllerLib {

    /// <summary>
    /// This class models a controller board.
    /// </summary>
    public class Controller : IComparable {
        private String macAddress;
        private String hostName;
        private String ipAddress;
        private String boardType;
        private String internalID;
        private String version;
        private String buildDate;
        private Boolean blinkState;

        /// <summary>
        /// Every string starts empty rather than null, so a new board can be compared, shown or
        /// joined before discovery fills in its details.
        /// </summary>
        public Controller() {
            this.macAddress = "";
            this.hostName = "";
            this.ipAddress = "";
            this.boardType = "";
            this.internalID = "";
            this.version = "";
            this.buildDate = "";
            this.blinkState = false;
        }

        /// <summary>
        /// The Media-Access Control address is the hardware address of the controller.
        /// </summary>
        public String MACAddress {
            get { return this.macAddress; }
            set { this.macAddress = value; }
        }

        /// <summary>
        /// The Host Name is the alias by which the controller is known to the network.
        /// </summary>
        public String HostName {
            get { return this.hostName; }
            set { this.hostName = value; }
        }

        /// <summary>
        /// The IP Address is the network address of the controller.
        /// </summary>
        public String IPAddress {
            get { return this.ipAddress; }
            set { this.ipAddress = value; }
        }

        /// <summary>
        /// The type of the controller board.
        /// </summary>
        public String BoardType {
            get { return this.boardType; }
            set { this.boardType = value; }
        }

        /// <summary>
        /// An identifier that can be assigned to the controller in addition to the hostName.
        /// </summary>
        public String InternalID {
            get { return this.internalID; }
            set { this.internalID = value; }
        }

        /// <summary>
        /// The version of the firmware on the controller.
        /// </summary>
        public String SoftwareVersion {
            get { return this.version; }
            set { this.version = value; } 
        }

        /// <summary>
        /// The date on which the controller's firmware was built.
        /// </summary>
        public String BuildDate {
            get { return this.buildDate; }
            set { this.buildDate = value; }
        }

        /// <summary>
        /// This is a local value that indicates whether the controller LEDs should
        /// indicate change via a blink or solid on behavior.
        /// </summary>
        public Boolean BlinkState {
            // This value is kept only on this object. Setting it here does not by itself change
            // the board's LEDs.
            get { return this.blinkState; }
            set { this.blinkState = value; }
        }

        /// <summary>
        /// This function allows controllers to be sorted based on BoardType and then MACAddress.
        /// </summary>
        /// <param name="obj">An object of type Controller</param>
        public int CompareTo(object obj) {
            // A null argument fails this test and reaches the ArgumentException below, rather than
            // sorting first as IComparable usually allows.
            if (obj is Controller) {
                Controller other = (Controller)obj;
                // The board type leads the ordering and the MAC address only breaks ties. A null
                // field sorts before any other value.
                int byType = String.Compare(this.BoardType, other.BoardType);
                // The current instance is on the left, so this sorts ascending. String.Compare
                // uses the current culture's rules, not an ordinal byte comparison.
                return byType != 0 ? byType : String.Compare(this.MACAddress, other.MACAddress);
            }
            else {
                throw new ArgumentException("object is not a Controller");
            }
        }

    }
}
