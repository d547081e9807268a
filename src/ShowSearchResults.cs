using TripLOAMobile.WS_SoapTrip;

namespace TripLOAMobile
{
    /// <summary>
    /// The trips found by SearchTravel; Next asks Welcome.rrp for the next page of the same search.
    /// </summary>
    public class ShowSearchResults : ShowTravelList
    {
        public ShowSearchResults(TripInfo[] results, string status)
            : base((requirer, callback, numberOfRequest) => Welcome.rrp.Next(requirer, callback), true)
        {
            ShowTravels(results);
        }
    }
}
