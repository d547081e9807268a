using System;
using System.Globalization;
using TripLOAMobile.InternalEntities.ExtensionsMethods;

namespace TripLOAMobile.InternalEntities
{
    /// <summary>
    /// Convinience wrapper class that encapsulate all the search criteria (departure, destination, time interval, etc).
    /// This is mostly used for passing a single variable from one window to another
    /// </summary>
    public class TravelInfoContainer
    {
        /// <summary>
        /// The user departure, this is a not good printable view of the data that is filled in the "Where from" and "to" fields.
        /// It is different from the format issued by the web service since is a easy to read string
        /// </summary>
        protected String departure;
        /// <summary>
        /// See departure
        /// </summary>
        protected String destination;
        /// <summary>
        /// The coordinates are meaningful only while the matching areDepLatLongDefined or
        /// areDesLatLongDefined flag is true; they default to 0.0 until set.
        /// </summary>
        protected double latDep;
        protected double latDes;
        protected double longDep;
        protected double longDes;

        /// <summary>
        /// The fields used to build departure string
        /// </summary>
        protected AddressFields departureFields;

        /// <summary>
        /// The fields used to build destination string
        /// </summary>
        protected AddressFields destinationFields;

        protected bool areDepLatLongDefined;
        protected bool areDesLatLongDefined;

        private bool smoker;

        /// <summary>
        /// Both field sets start empty rather than null, so getDepartureInFormat and
        /// getDestinationInFormat can be called before any setReadable call.
        /// </summary>
        public TravelInfoContainer() {
            this.departureFields = new AddressFields();
            this.destinationFields = new AddressFields();
            this.areDepLatLongDefined = false;
            areDesLatLongDefined = false;
        }

        /// <summary>
        /// Full constructor, accepts all possible fields the search can/must have (either departure and/or destination)
        /// </summary>
        /// <param name="departureAddres">The departure address (not necessarily a fully 
        /// qualified street address, a latitude,longittude pair or a subset of the final string)</param>
        /// <param name="destinationAddres">See departureAddres</param>
        /// <param name="smokerAccepted">
        /// A flag that says if smokers are accepted or not
        /// </param>
        public TravelInfoContainer(String departureAddres,String destinationAddres,bool smokerAccepted):this()
        {
            // These setters store the raw text only; departureFields and destinationFields stay
            // empty, so the formatted strings for the web service stay blank until
            // setReadableDeparture or setReadableDestination is called.
            this.Departure=departureAddres;
            this.Destination=destinationAddres ;
            this.Smoker=smokerAccepted ;
        }

        /// <summary>
        /// Constructor used for current position search info
        /// </summary>
        /// <param name="smokerAccepted"></param>
        public TravelInfoContainer(bool smokerAccepted)
            : this() {
            this.Smoker = smokerAccepted;
        }

        public String Departure
        {
            get
            {
                // A null value reads back as an empty string, so callers never need to check for
                // null.
                if (this.departure == null)
                    return "";
                return departure;
            }
            set
            {
                departure = value;
            }
        }
        public String Destination
        {
            get
            {
                if (this.destination == null)
                    return "";
                return destination;
            }
            set
            {
                destination = value;
            }
        }
        public bool Smoker {
            get { return smoker; }
            set { smoker = value; }
        }

        /// <summary>
        /// This replaces both the field set and the display string together, keeping Departure and
        /// DepartureFields in step; setting Departure directly afterwards breaks that link.
        /// </summary>
        public void setReadableDeparture(String street, String city, String province, String zipcode, String state)
        {
            this.departureFields = new AddressFields(street, city, province, zipcode, state);
            this.departure = departureFields.getReadableString();
        }

        public void setReadableDestination(String street, String city, String province, String zipcode, String state)
        {
            this.destinationFields = new AddressFields(street, city, province, zipcode, state);
            this.destination = destinationFields.getReadableString();
        }

        /// <summary>
        /// Transforms (or creates) a departure location in a format acceptable by the webservices
        /// (a substitue of getDeparture); 
        /// </summary>
        /// <returns>The object in a format accepted by the webservices</returns>
        public String getDepartureInFormat()
        {
            // The zip code appears twice in the result, once before the city and again as its own
            // field. Example: street "Main St", zip "02841", city "Woonsocket", province "RI",
            // state "USA" gives "Main St,02841 Woonsocket RI,02841,USA".
            String fillAddress = ((departureFields.ZipCode != null) && (departureFields.ZipCode != "")) ? departureFields.ZipCode + " " : "";
            fillAddress += departureFields.City;
            fillAddress += ((departureFields.Province != null) && (departureFields.Province != "")) ? " " + departureFields.Province : "";
            // Empty or null parts still keep their commas, so the result always has four
            // comma-separated fields, for example ",,,".
            return this.departureFields.Street + "," + fillAddress + "," + departureFields.ZipCode + "," + departureFields.State;
        }

        /// <summary>
        /// Same layout as getDepartureInFormat, built from the destination fields.
        /// </summary>
        public String getDestinationInFormat()
        {
            String fillAddress = ((destinationFields.ZipCode != null) && (destinationFields.ZipCode!="")) ? destinationFields.ZipCode + " " : "";
            fillAddress += destinationFields.City;
            fillAddress += ((destinationFields.Province != null) && (destinationFields.Province != "")) ? " " + destinationFields.Province : "";
            return this.destinationFields.Street + "," + fillAddress + "," + destinationFields.ZipCode + "," + destinationFields.State;
        }

        public AddressFields DepartureFields
        {
            get { return departureFields; }
        }

        public AddressFields DestinationFields
        {
            get { return destinationFields; }
        }

        /// <summary>
        /// Sets both flags to true; a partly known pair should use setDepLatLong or setDesLatLong
        /// instead.
        /// </summary>
        public void setAllLatLong(double latDep, double longDep, double latDes, double longDes)
        {
            this.areDepLatLongDefined = true;
            this.areDesLatLongDefined = true;
            this.latDep = latDep;
            this.latDes = latDes;
            this.longDep = longDep;
            this.longDes = longDes;
        }

        public void setDepLatLong(double latDep, double longDep)
        {
            this.areDepLatLongDefined = true;
            this.latDep = latDep;
            this.longDep = longDep;
        }

        public void setDesLatLong(double latDes, double longDes)
        {
            areDesLatLongDefined = true;
            this.latDes = latDes;
            this.longDes = longDes;
        }

        public bool AreAllLatLongDefined
        {
            get
            {
                return areDepLatLongDefined && areDesLatLongDefined;
            }
        }

        public bool AreDepLatLongDefined
        {
            get
            {
                return this.areDepLatLongDefined;
            }
        }

        public bool AreDesLatLongDefined
        {
            get
            {
                return this.areDesLatLongDefined;
            }
        }

        /// <summary>
        /// Only the flag is cleared; the old coordinates remain and are still returned by
        /// getDepLatLongString and LatDep.
        /// </summary>
        public void setDepLatLongNOTDefined()
        {
            areDepLatLongDefined = false;
        }

        public void setDesLatLongNOTDefined()
        {
            areDesLatLongDefined = false;
        }

        /// <summary>
        /// The numbers are formatted with a decimal point whatever the culture, so the comma only
        /// parts latitude and longitude.
        /// </summary>
        public String getDepLatLongString() {
            return latDep.ToString(CultureInfo.InvariantCulture) + "," + longDep.ToString(CultureInfo.InvariantCulture);
        }

        public String getDesLatLongString() {
            return latDes.ToString(CultureInfo.InvariantCulture) + "," + longDes.ToString(CultureInfo.InvariantCulture);
        }

       
        public double LatDep
        {
            get
            {
                return latDep;
            }
        }

        public double LatDes
        {
            get
            {
                return latDes;
            }
        }

        public double LongDep
        {
            get
            {
                return longDep;
            }
        }

        public double LongDes
        {
            get
            {
                return longDes;
            }
        }



    }
    /// <summary>
    /// Convininece class (node) that stores travel information to be send or has arrived in response to search query
    /// from/to webservices. Additional fields such as time (start and end of the search interval) are found here
    /// </summary>
    public class SearchCriteria : TravelInfoContainer
    {
        /// <summary>
        /// Nothing here checks that fromTime comes before toTime.
        /// </summary>
        private DateTime fromTime;
        private DateTime toTime;

        /// <summary>
        /// Base constructor that does nothing, it us used mainly ti store the information throughout the application
        /// </summary>
        public SearchCriteria()
        {
        }



        /// <summary>
        /// Constructor used to create a SearchCriteria wrapper
        /// </summary>
        /// <param name="departureAddres">The departure query</param>
        /// <param name="destinationAddres">The destination query</param>
        /// <param name="fromTime">The earliest possible time we are looking for</param>
        /// <param name="toTime">The latest time we are available</param>
        public SearchCriteria(String departureAddres, String destinationAddres, DateTime fromTime, DateTime toTime, bool smokerAccepted)
            : base(departureAddres, destinationAddres,smokerAccepted) {
            this.FromTime = fromTime;
            this.ToTime = toTime;
        }

        /// <summary>
        /// See constructor
        /// </summary>
        public DateTime FromTime
        {
            get
            {
                return fromTime;
            }

            set
            {
                fromTime = value;
            }

        }
        /// <summary>
        /// See constructor
        /// </summary>
        public DateTime ToTime
        {
            get
            {
                return toTime;
            }

            set
            {
                toTime = value;
            }

        }



    }
}
