namespace TripLOAMobile
{
    /// <summary>
    /// The user's favourite trips; their details can remove them from the favourites.
    /// </summary>
    public class ShowFavorites : ShowTravelList
    {
        public ShowFavorites()
            : base(Welcome.rrp.GetAllMyFavoritesTravel, true)
        {
            RequestTravels();
        }
    }
}
