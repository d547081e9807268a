namespace TripLOAMobile
{
    /// <summary>
    /// The trips the user booked; their details can cancel the booking.
    /// </summary>
    public class ShowBooked : ShowTravelList
    {
        public ShowBooked()
            : base(Welcome.rrp.GetAllMyBookings, true)
        {
            RequestTravels();
        }
    }
}
