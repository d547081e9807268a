using System.Xml.Serialization;
using System.Web.Services.Protocols;
namespace TripLOAMobile.WS_SoapTrip
{
    /// <summary>
    /// Informazioni del viaggio e di registrazione
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://service.example/service/soap/")]
    public enum VehicleTypes {
        /// <summary>
        /// auto
        /// </summary>
        Car, 
        /// <summary>
        /// motocicletta
        /// </summary>
        Motorcycle, 
        /// <summary>
        /// bici
        /// </summary>
        Bike, 
        /// <summary>
        /// treno
        /// </summary>
        Train, 
        /// <summary>
        /// nave
        /// </summary>
        Ship, 
        /// <summary>
        /// aereo
        /// </summary>
        Airplane};
}
