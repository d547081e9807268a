/*
 * Calls a SOAP user web service and defines the XML-serialized types its answers carry. Each
 * public method of SoapUser puts its arguments into an object array in parameter order and passes
 * that array, with the operation name, to SoapHttpClientProtocol.Invoke. It then casts the first
 * returned element to the declared answer type. The attributes set the SOAPAction URI, the request
 * and response namespaces and the document/literal wrapped layout. The answer types derive from
 * WSObject, whose Status and Message come with every answer, and the XmlInclude lists on SoapUser
 * and WSObject let the serializer map those derived types. Every call except login takes an
 * authToken string, and WSUser, the type login returns, has an AuthToken property.
 */
#pragma warning disable 1591
namespace TripLOAMobile.WS_SoapLogin {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SoapUserSoap", Namespace="http://triploa.example/service/soap/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSObject))]
    public class SoapUser : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SoapUser() {
            // Default endpoint for every call. Invoke posts to whatever Url holds at call time, so
            // a caller can point the proxy at another address by setting Url before a request.
            this.Url = "https://triploa.example/service/soap/SoapUser.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/login", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSUser login(string username, string password) {
            // Invoke finds the proxy method with this name and writes the array entries as the
            // wrapped child elements in parameter order, so the array must stay username then
            // password. It raises SoapException when the server answers with a SOAP fault, and it
            // raises an exception on a transport failure.
            object[] results = this.Invoke("login", new object[] {
                        username,
                        password});
            // The wrapped answer holds one result element, which arrives as results[0]. A null
            // entry passes through the cast unchanged, so the caller gets null rather than an
            // exception.
            return ((WSUser)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/getProfile", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSUserProfile getProfile(string authToken, int userID) {
            // userID is written as an xs:int element after authToken, matching the parameter order
            // that the array must keep.
            object[] results = this.Invoke("getProfile", new object[] {
                        authToken,
                        userID});
            return ((WSUserProfile)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/GetUserVehicleList", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSUserVehicle GetUserVehicleList(string authToken) {
            // Same pattern with a single argument. The answer is cast to WSUserVehicle, one of the
            // types that WSObject names in XmlInclude.
            object[] results = this.Invoke("GetUserVehicleList", new object[] {
                        authToken});
            return ((WSUserVehicle)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/GetBuddyList", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSUser GetBuddyList(string authToken) {
            // The buddy list reuses WSUser, the type that login returns, so its entries can only
            // come back through WSUser's members, such as the UserInfo array in Payload.
            object[] results = this.Invoke("GetBuddyList", new object[] {
                        authToken});
            return ((WSUser)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/GetUserNotificationsList", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSNotification GetUserNotificationsList(string authToken) {
            // As with each call here, a transport failure or a SOAP fault comes out of Invoke as
            // an exception, not as a Status value on the answer.
            object[] results = this.Invoke("GetUserNotificationsList", new object[] {
                        authToken});
            return ((WSNotification)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSBool))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSNotification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSUserVehicle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSUserProfile))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public abstract class WSObject {
        
        /// <summary>
        /// Status and Message are plain strings filled from the answer's elements of those names.
        /// Nothing here checks or limits their values.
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
    public class WSUser : WSObject {
        
        /// <summary>
        /// Written as a Payload element that wraps one UserInfo element per entry. A null array
        /// leaves the element out, and an answer without the element reads back as null, not as an
        /// empty array.
        /// </summary>
        private UserInfo[] payloadField;
        
        private string authTokenField;
        
        private string vehicleListHashField;
        
        private string buddyListHashField;
        
        /// <remarks/>
        public UserInfo[] Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
        
        /// <remarks/>
        public string AuthToken {
            get {
                return this.authTokenField;
            }
            set {
                this.authTokenField = value;
            }
        }
        
        /// <remarks/>
        public string VehicleListHash {
            get {
                return this.vehicleListHashField;
            }
            set {
                this.vehicleListHashField = value;
            }
        }
        
        /// <remarks/>
        public string BuddyListHash {
            get {
                return this.buddyListHashField;
            }
            set {
                this.buddyListHashField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class UserInfo {
        
        /// <summary>
        /// Value-type members such as UserID are always written, and one that is missing from an
        /// answer stays 0.
        /// </summary>
        private int userIDField;
        
        private string usernameField;
        
        /// <summary>
        /// Read and written as xs:decimal in invariant format by the serializer, whatever the
        /// thread's culture.
        /// </summary>
        private decimal numericFeedbacksField;
        
        /// <remarks/>
        public int UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public decimal NumericFeedbacks {
            get {
                return this.numericFeedbacksField;
            }
            set {
                this.numericFeedbacksField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class VehicleInfo {
        
        private int idField;
        
        private string modelField;
        
        /// <summary>
        /// Because the property is marked IsNullable=true, a null value is sent as an element
        /// marked xsi:nil rather than left out, and a nil element reads back as null.
        /// </summary>
        private System.Nullable<float> co2EmissionField;
        
        /// <summary>
        /// Serialized by enum member name. A name that VehicleTypes lacks makes deserialization of
        /// the whole answer fail.
        /// </summary>
        private VehicleTypes vehicleClassField;
        
        private int maxSeatNumberField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<float> Co2Emission {
            get {
                return this.co2EmissionField;
            }
            set {
                this.co2EmissionField = value;
            }
        }
        
        /// <remarks/>
        public VehicleTypes VehicleClass {
            get {
                return this.vehicleClassField;
            }
            set {
                this.vehicleClassField = value;
            }
        }
        
        /// <remarks/>
        public int MaxSeatNumber {
            get {
                return this.maxSeatNumberField;
            }
            set {
                this.maxSeatNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class Notification {
        
        /// <summary>
        /// A jagged array of untyped values. Each inner array becomes its own element and each
        /// value carries an xsi:type, so only types the serializer can map make the round trip, and
        /// readers must cast each entry themselves.
        /// </summary>
        private object[][] fieldsField;
        
        /// <remarks/>
        public object[][] Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
    }
}
