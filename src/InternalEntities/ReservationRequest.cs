/*
 * Holds the values a reservation request is built from: an id, start and end coordinate strings, a
 * seat count, a tolerance and notes, plus two place names that are set after construction.
 */
namespace TripLOAMobile.InternalEntities
{
    public class ReservationRequest
    {
        private int id;
        private int tolerance;
        /// <summary>
        /// A byte, so the type limits the seat count to 0–255.
        /// </summary>
        private byte nSeats;
        private string fromCoord;
        private string toCoord;
        private string notes;

        public ReservationRequest(int id, string fromCoords, string toCoords, byte nSeats, int tolerance, string notes)
        {
            this.id = id;
            this.fromCoord = fromCoords;
            this.toCoord = toCoords;
            this.nSeats = nSeats;
            this.tolerance = tolerance;
            this.notes = notes;
        }

        /// <summary>
        /// TravelID returns the constructor's id; it, NSeats, Tolerance and Notes have no setters,
        /// so they stay fixed after construction.
        /// </summary>
        public int TravelID
        {
            get { return this.id; }
        }
        /// <summary>
        /// The constructor does not set Departure and Arrival, so they stay null until assigned.
        /// </summary>
        public string Departure
        {
            get;
            set;
        }
        public string Arrival
        {
            get;
            set;
        }
        public string FromCoords
        {
            get { return this.fromCoord; }
            set { this.fromCoord = value; }
        }
        public string ToCoords
        { 
            get { return this.toCoord; }
            set { this.toCoord = value; }
        }
        public byte NSeats
        {
            get { return this.nSeats; }
        }
        public int Tolerance
        {
            get { return this.tolerance; }
        }
        public string Notes
        {
            get { return this.notes; }
        }
    }
}
