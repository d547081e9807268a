/*
 * Defines the shapes that SOAP service replies are read into. There is a Feedback record, a
 * ProfileInfo record that nests an array of Feedback, and four types that derive from WSObject and
 * each carry a Payload: a bool, or an array of Notification, VehicleInfo or ProfileInfo records.
 * WSUserVehicle adds a Hash string. Every class is a plain holder of private fields behind public
 * get/set properties, and XmlType puts each type in the service's XML namespace so XmlSerializer
 * can match elements by property name. The serializer creates an instance and fills it, and
 * callers then read it; no member validates or converts values.
 */
namespace TripLOAMobile.WS_SoapLogin {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class Feedback {
        
        /// <summary>
        /// Feedback holds one rating record as the serializer reads it. Each property maps to an
        /// element of the same name, so renaming a property changes the XML it expects and breaks
        /// matching with the service. DebuggerStepThrough makes the debugger step over these
        /// accessors.
        /// </summary>
        private bool feedbackTypeField;
        
        private int tripIDField;
        
        /// <summary>
        /// departureDate is a non-nullable DateTime. If its element is missing from a reply, the
        /// field keeps default(DateTime), DateTime.MinValue, so callers cannot tell an absent date
        /// from that value.
        /// </summary>
        private System.DateTime departureDateField;
        
        /// <summary>
        /// receiverID and senderID are ints paired with nickname strings; nothing here ties an id
        /// to its nickname or checks that they agree.
        /// </summary>
        private int receiverIDField;
        
        private string receiverNicknameField;
        
        private int senderIDField;
        
        private string senderNicknameField;
        
        /// <summary>
        /// The four vote fields are plain ints with no range enforced; an absent element leaves 0,
        /// which looks the same as a vote of zero.
        /// </summary>
        private int generalVoteField;
        
        private int punctualityVoteField;
        
        private int reliabilityVoteField;
        
        private int courtesyVoteField;
        
        /// <summary>
        /// String fields stay null when their element is absent and become an empty string when the
        /// element is present but empty, so callers should handle both.
        /// </summary>
        private string commentLeftField;
        
        private string originCityField;
        
        private string originAddressField;
        
        private string destinationCityField;
        
        private string destinationAddressField;
        
        /// <remarks/>
        public bool feedbackType {
            // Every accessor in these classes only reads or writes its backing field;
            // XmlSerializer needs a public getter and setter on each such property to fill it from
            // a reply.
            get {
                return this.feedbackTypeField;
            }
            set {
                this.feedbackTypeField = value;
            }
        }
        
        /// <remarks/>
        public int tripID {
            get {
                return this.tripIDField;
            }
            set {
                this.tripIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime departureDate {
            get {
                return this.departureDateField;
            }
            set {
                this.departureDateField = value;
            }
        }
        
        /// <remarks/>
        public int receiverID {
            get {
                return this.receiverIDField;
            }
            set {
                this.receiverIDField = value;
            }
        }
        
        /// <remarks/>
        public string receiverNickname {
            get {
                return this.receiverNicknameField;
            }
            set {
                this.receiverNicknameField = value;
            }
        }
        
        /// <remarks/>
        public int senderID {
            get {
                return this.senderIDField;
            }
            set {
                this.senderIDField = value;
            }
        }
        
        /// <remarks/>
        public string senderNickname {
            get {
                return this.senderNicknameField;
            }
            set {
                this.senderNicknameField = value;
            }
        }
        
        /// <remarks/>
        public int generalVote {
            get {
                return this.generalVoteField;
            }
            set {
                this.generalVoteField = value;
            }
        }
        
        /// <remarks/>
        public int punctualityVote {
            get {
                return this.punctualityVoteField;
            }
            set {
                this.punctualityVoteField = value;
            }
        }
        
        /// <remarks/>
        public int reliabilityVote {
            get {
                return this.reliabilityVoteField;
            }
            set {
                this.reliabilityVoteField = value;
            }
        }
        
        /// <remarks/>
        public int courtesyVote {
            get {
                return this.courtesyVoteField;
            }
            set {
                this.courtesyVoteField = value;
            }
        }
        
        /// <remarks/>
        public string commentLeft {
            get {
                return this.commentLeftField;
            }
            set {
                this.commentLeftField = value;
            }
        }
        
        /// <remarks/>
        public string originCity {
            get {
                return this.originCityField;
            }
            set {
                this.originCityField = value;
            }
        }
        
        /// <remarks/>
        public string originAddress {
            get {
                return this.originAddressField;
            }
            set {
                this.originAddressField = value;
            }
        }
        
        /// <remarks/>
        public string destinationCity {
            get {
                return this.destinationCityField;
            }
            set {
                this.destinationCityField = value;
            }
        }
        
        /// <remarks/>
        public string destinationAddress {
            get {
                return this.destinationAddressField;
            }
            set {
                this.destinationAddressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class ProfileInfo {
        
        /// <summary>
        /// Feedbacks is an array, which XmlSerializer by default reads from a Feedbacks element
        /// wrapping one Feedback element per item. An absent wrapper leaves null and an empty one
        /// gives a zero-length array, so check both before iterating.
        /// </summary>
        private Feedback[] feedbacksField;
        
        private int idField;
        
        private string usernameField;
        
        private string nameField;
        
        private string surnameField;
        
        private string addressField;
        
        /// <summary>
        /// Age is an int, so a missing Age element yields 0 rather than null.
        /// </summary>
        private int ageField;
        
        private string cityField;
        
        /// <summary>
        /// DrivingLicense and Birthday are Nullable, with IsNullable=true on their properties. A
        /// null value is written as an element marked xsi:nil, and an xsi:nil element reads back as
        /// null, so DrivingLicense has three states: true, false and null.
        /// </summary>
        private System.Nullable<bool> drivingLicenseField;
        
        private string emailField;
        
        private string phoneNumberField;
        
        private Smoker smokerField;
        
        /// <summary>
        /// Birthday can be null while Age still holds a number; the two are stored separately and
        /// nothing keeps them consistent.
        /// </summary>
        private System.Nullable<System.DateTime> birthdayField;
        
        /// <summary>
        /// Interests is read from an Interests element holding one string element per entry; the
        /// same null and empty-array cases as Feedbacks apply.
        /// </summary>
        private string[] interestsField;
        
        private Gender genderField;
        
        /// <remarks/>
        public Feedback[] Feedbacks {
            get {
                return this.feedbacksField;
            }
            set {
                this.feedbacksField = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            // Id is the only numeric key on a profile; like the other ints, it reads as 0 when its
            // element is absent.
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Surname {
            get {
                return this.surnameField;
            }
            set {
                this.surnameField = value;
            }
        }
        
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
        public int Age {
            get {
                return this.ageField;
            }
            set {
                this.ageField = value;
            }
        }
        
        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> DrivingLicense {
            get {
                return this.drivingLicenseField;
            }
            set {
                this.drivingLicenseField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        /// <remarks/>
        public Smoker Smoker {
            get {
                return this.smokerField;
            }
            set {
                this.smokerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> Birthday {
            get {
                return this.birthdayField;
            }
            set {
                this.birthdayField = value;
            }
        }
        
        /// <remarks/>
        public string[] Interests {
            get {
                return this.interestsField;
            }
            set {
                this.interestsField = value;
            }
        }
        
        /// <remarks/>
        public Gender Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class WSBool : WSObject {
        
        /// <summary>
        /// WSBool adds a single bool Payload to the members it inherits from WSObject, and the
        /// serializer handles both together; a missing Payload element leaves false.
        /// </summary>
        private bool payloadField;
        
        /// <remarks/>
        public bool Payload {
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
    public class WSNotification : WSObject {
        
        /// <summary>
        /// WSNotification carries its Notification records as an array Payload. A reply with no
        /// items can arrive as null or as a zero-length array, depending on whether the wrapper
        /// element is present.
        /// </summary>
        private Notification[] payloadField;
        
        /// <remarks/>
        public Notification[] Payload {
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
    public class WSUserVehicle : WSObject {
        
        /// <summary>
        /// Payload holds the vehicle records under the same null and empty-array rules as the other
        /// array payloads.
        /// </summary>
        private VehicleInfo[] payloadField;
        
        /// <summary>
        /// Hash travels as an opaque string next to the vehicle array; this class neither computes
        /// it nor checks it against Payload.
        /// </summary>
        private string hashField;
        
        /// <remarks/>
        public VehicleInfo[] Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
        
        /// <remarks/>
        public string Hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class WSUserProfile : WSObject {
        
        /// <summary>
        /// Payload is an array of ProfileInfo, so reading a single profile means testing for null
        /// and zero length before indexing the first entry.
        /// </summary>
        private ProfileInfo[] payloadField;
        
        /// <remarks/>
        public ProfileInfo[] Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
    }
}
#pragma warning restore 1591
