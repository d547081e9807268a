/*
 * Holds a client proxy and data types for a SOAP geocoding service. SoapGeoRef sends each call as
 * a wrapped document/literal request through SoapHttpClientProtocol.Invoke to the Url set in its
 * constructor. The reply is deserialized by XmlSerializer into WSGeoLoc, which carries the Status
 * and Message of WSObject and a Payload of GeoLoc entries. Each GeoLoc holds an address, a
 * description and a latitude/longitude pair, and GeoPoint holds a bare coordinate pair. The
 * XmlInclude attributes tell the serializer about the types derived from WSObject.
 */
#pragma warning disable 1591
namespace TripLOAMobile.WS_GeoRef {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SoapGeoRefSoap", Namespace="http://triploa.example/service/soap/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSObject))]
    public class SoapGeoRef : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SoapGeoRef() {
            // Url can be reassigned on an instance; each call posts to whatever it holds at that
            // moment.
            this.Url = "https://triploa.example/service/soap/SoapGeoRef.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/geoCoding", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSGeoLoc geoCoding(string state, string city, string country, string street) {
            // Invoke maps these values to the method's parameters by position, so their order must
            // stay state, city, country, street.
            object[] results = this.Invoke("geoCoding", new object[] {
                        state,
                        city,
                        country,
                        street});
            // results[0] holds the deserialized return value; a SOAP fault raises an exception
            // instead of reaching this line.
            return ((WSGeoLoc)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/reverseGeoCoding", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSGeoLoc reverseGeoCoding(double lat, double lng) {
            // Latitude goes before longitude, matching the parameter order of the service method.
            object[] results = this.Invoke("reverseGeoCoding", new object[] {
                        lat,
                        lng});
            return ((WSGeoLoc)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSGeoLoc))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public abstract class WSObject {
        
        /// <summary>
        /// Plain backing fields; XmlSerializer fills them through the public properties, which is
        /// why each property has both a getter and a setter.
        /// </summary>
        private string statusField;
        
        private string messageField;
        
        /// <remarks/>
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class WSGeoLoc : WSObject {
        
        /// <summary>
        /// Stays null when the reply has no Payload element, so check Status and the array before
        /// indexing it.
        /// </summary>
        private GeoLoc[] payloadField;
        
        /// <remarks/>
        public GeoLoc[] Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class GeoLoc {
        
        private string addressField;
        
        private string descriptionField;
        
        /// <summary>
        /// Doubles cannot be null, so a coordinate element missing from the reply leaves the value
        /// at 0.
        /// </summary>
        private double latField;
        
        private double lngField;
        
        /// <remarks/>
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public double Lat {
            get {
                return this.latField;
            }
            set {
                this.latField = value;
            }
        }
        
        /// <remarks/>
        public double Lng {
            get {
                return this.lngField;
            }
            set {
                this.lngField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class GeoPoint {
        
        /// <summary>
        /// Holds the same coordinate pair as GeoLoc, without an address or description.
        /// </summary>
        private double latField;
        
        private double lngField;
        
        /// <remarks/>
        public double Lat {
            get {
                return this.latField;
            }
            set {
                this.latField = value;
            }
        }
        
        /// <remarks/>
        public double Lng {
            get {
                return this.lngField;
            }
            set {
                this.lngField = value;
            }
        }
    }
}
#pragma warning restore 1591
