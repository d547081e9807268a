namespace TripLOAMobile.InternalEntities
{
    using System.Windows.Forms;

    /// <summary>
    /// A link of ListViewTravelControl: the title of a trip, with the trip's id in Index.
    /// </summary>
    public class UserLink : LinkLabel
    {
        public int Index { get; set; }
    }
}
