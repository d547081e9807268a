using TripLOAMobile.WS_SoapTrip;

namespace TripLOAMobile
{
    /// <summary>
    /// The trips found by SearchTravel. The search answered a page and one trip more; Next asks
    /// for a page from that trip on, again with the first trip of the page after.
    /// </summary>
    public class ShowSearchResults : ShowTravelList
    {
        public ShowSearchResults(TripInfo[] results, string status)
            : base((requirer, callback, numberOfRequest) => Welcome.rrp.Next(requirer, callback), Welcome.MaxnumberOfResult + 1, true)
        {
            ShowTravels(results);
            answerLength = Welcome.MaxnumberOfResult;
        }
    }
}
