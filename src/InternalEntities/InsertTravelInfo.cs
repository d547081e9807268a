namespace TripLOAMobile.InternalEntities {
    /// <summary>
    /// Mobile Client representation of the visible fields of the Travel. To enter a new Travel in the system, I need all
    /// these information.
    /// </summary>
    public class InsertTravelInfo : TravelInfoContainer {

        private bool draft;
        private byte freeSeats;
        private System.DateTime DepartureDateTime;

        private System.Nullable<decimal> estimatedBudget;
        private System.Nullable<short> estimatedTime;
        private bool licenseRequired;
        private System.Nullable<float> maxDeviation;

        private TripLOAMobile.WS_SoapLogin.VehicleTypes veichle;
        private int vehicleID;

        private string comment;


        public InsertTravelInfo() {
            Comment = "";
            areDepLatLongDefined = false;
            areDesLatLongDefined = false;
        }

        /// <summary>
        /// Byte overload: the value is stored as given, so any 0 to 255 is accepted without a range
        /// check.
        /// </summary>
        public InsertTravelInfo(System.DateTime departureTime, bool smokerAccepted, double latDep, double longDep,
            double latDes, double longDes, string comment, byte freeSeats) : this(departureTime, smokerAccepted,
            latDep, longDep, latDes, longDes, comment) {
            this.FreeSeats = freeSeats;

        }
        /// <summary>
        /// The result of setFreeSeats is ignored here, so an int outside 0 to 255 (for example 300
        /// or -1) leaves FreeSeats at its default of 0 and the object is still built.
        /// </summary>
        public InsertTravelInfo(System.DateTime departureTime, bool smokerAccepted, double latDep, double longDep,
            double latDes, double longDes, string comment, int freeSeats) : this(departureTime, smokerAccepted,
            latDep, longDep, latDes, longDes, comment) {
            this.setFreeSeats(freeSeats);

        }

        /// <summary>
        /// Same as the int overload: an out-of-range decimal leaves FreeSeats at 0, and a
        /// fractional value such as 2.7 is stored as 2.
        /// </summary>
        public InsertTravelInfo(System.DateTime departureTime, bool smokerAccepted, double latDep, double longDep,
            double latDes, double longDes, string comment, decimal freeSeats) : this(departureTime, smokerAccepted,
            latDep, longDep, latDes, longDes, comment) {
            this.setFreeSeats(freeSeats);

        }
        /// <summary>
        /// Shared by the public constructors, which set FreeSeats after this one has stored the
        /// coordinates and the comment.
        /// </summary>
        private InsertTravelInfo(System.DateTime departureTime, bool smokerAccepted, double latDep, double longDep,
            double latDes, double longDes, string comment)
            : base(smokerAccepted) {

            // Coordinates are passed through setAllLatLong rather than stored directly, so
            // whatever the base class keeps with them stays consistent with the four values.
            this.setAllLatLong(latDep, longDep, latDes, longDes);

            this.Comment = comment;
        }

        /// <summary>the Veichle to be used during this Travel.</summary>
        public TripLOAMobile.WS_SoapLogin.VehicleTypes Veichle {
            get { return veichle; }
            set { veichle = value; }
        }

        /// <summary>the Veichle ID to be used during this Travel.</summary>
        public int VehicleID {
            get { return vehicleID; }
            set { vehicleID = value; }
        }

        #region (required) basic attributes
        /// <summary>when the Travel Start (in the Departure Coordinates)</summary>
        public System.DateTime DepartureTime {
            get { return DepartureDateTime; }
            set { DepartureDateTime = value; }
        }

        /// <summary>How many free seats the Driver is offering for this Travel</summary>
        public byte FreeSeats {
            get { return freeSeats; }
            set { freeSeats = value; }
        }

        /// <summary>Set how many seats are available.</summary>
        /// <param name="number">number of free seats to offer</param>
        /// <returns>true, if the value is valid (and therefore the operation is successful), false otherwise.</returns>
        public bool setFreeSeats(int number) {
            try {
                this.FreeSeats = checked((byte)number);
                return true;
            } catch (System.Exception) {
                return false;
            }

        }

        /// <summary>
        /// A decimal to byte conversion throws on overflow even without checked, so 256 or -1
        /// return false and leave FreeSeats unchanged. The fraction is truncated toward zero, so
        /// 3.9 stores 3 and returns true.
        /// </summary>
        public bool setFreeSeats(decimal n) {
            try {
                this.FreeSeats = (byte)n;
                return true;
            } catch (System.Exception) {
                return false;
            }
        }
        #endregion


        #region (optional) extra fields
        /// <summary>Why should you use this "personalized trip"? Add a comment for your future passengers.</summary>
        public string Comment {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Rebuilt from departureFields on every read and written into the inherited field, so the
        /// cached string always reflects the latest address fields.
        /// </summary>
        public string Departure {
            get {
                departure = this.departureFields.getReadableString();
                return departure;
            }
        }
        /// <summary>
        /// Like Departure, this is recomputed from destinationFields on each read.
        /// </summary>
        public string Destination {
            get {
                destination = this.destinationFields.getReadableString();
                return destination;
            }
        }

        /// <summary>Is this Travel just a draft ?</summary>
        public bool Draft {
            get { return draft; }
            set { draft = value; }
        }

        /// <summary>The maximum amount of kilometers that the Travel-> FreeSeats are available to deviate on map.</summary>
        public System.Nullable<float> MaxDeviation {
            get { return maxDeviation; }
            set { maxDeviation = value; }
        }

        /// <summary>estimated cost for this travel</summary>
        public System.Nullable<decimal> EstimatedBudget {
            get { return estimatedBudget; }
            set { estimatedBudget = value; }
        }

        /// <summary>ESTIMATED journey Duration in Minutes</summary>
        public System.Nullable<short> EstimatedTime {
            get { return estimatedTime; }
            set { estimatedTime = value; }
        }

        /// <summary>Driver License required during this Travel ?</summary>
        public bool LicenseRequired {
            get { return licenseRequired; }
            set { licenseRequired = value; }
        }
        #endregion
    }
}
