namespace TripLOAMobile
{
    /// <summary>
    /// The trips the user offered; they are the user's own, so they cannot be booked.
    /// </summary>
    public class ShowOffered : ShowTravelList
    {
        public ShowOffered()
            : base(Welcome.rrp.GetAllMyOfferedTravel, false)
        {
            RequestTravels();
        }
    }
}
