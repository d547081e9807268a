using System.Xml.Serialization;
using System.Web.Services.Protocols;
namespace TripLOAMobile.WS_SoapLogin
{
    /// <summary>
    /// Informazioni di registrazione
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://service.example/service/soap/")]
    public  enum Gender
    {
        /// <summary>
        /// sconosciuto
        /// </summary>
        Unknown,
        /// <summary>
        /// femminile
        /// </summary>
        Female,
        /// <summary>
        /// maschile
        /// </summary>
        Male
    }

    /// <summary>
    /// Informazioni di registrazione
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://service.example/service/soap/")]
    public  enum Smoker
    {
        /// <summary>
        /// sconosciuto
        /// </summary>
        Unknown,
        /// <summary>
        /// non fumatore
        /// </summary>
        NotSmoker,
        /// <summary>
        /// fumatore
        /// </summary>
        Smoker
    }


        /// <summary>
        /// <para>Possible Vechicles a traveler can choose</para>
        /// </summary>
        [XmlTypeAttribute(Namespace = "http://service.example/service/soap/")]
        public enum VehicleTypes
        {
            /// <summary>
            /// <para> Car </para>
            /// </summary>
            Car,
            /// <summary>
            /// <para>Motorcycle</para>
            /// </summary>
            Motorcycle,
            /// <summary>
            /// <para> Bike </para>
            /// </summary>
            Bike,
            /// <summary>
            /// <para> Train </para>
            /// </summary>
            Train,
            /// <summary>
            /// <para> Ship </para>
            /// </summary>
            Ship,
            /// <summary>
            /// <para> Airplane </para>
            /// </summary>
            Airplane
        }

}
