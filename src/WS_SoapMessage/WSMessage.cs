/*
 * Client proxy and data types for a SOAP messaging web service reached over HTTP. SoapMessage
 * turns each operation into a document/literal SOAP request. The synchronous method blocks in
 * Invoke, while each Begin/End pair starts the same request with BeginInvoke and collects it with
 * EndInvoke. Every call sends authToken first, then the operation's own arguments. Replies
 * deserialize into WSObject subtypes: WSMessage carries an array of Message records for the list
 * operations, and WSBool carries a single flag for delete, send and mark-as-read. Both share
 * Status, Message and CacheID from the base.
 */
namespace TripLOAMobile.WS_SoapMessage {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SoapMessageSoap", Namespace="http://soap.triploa.example/service/soap/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSObject))]
    public partial class SoapMessage : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Every request goes to this address. The constructor is the only place Url is assigned
        /// here, so a caller that needs another endpoint must set Url on the instance before the
        /// first call.
        /// </summary>
        public SoapMessage() {
            this.Url = "https://triploa.example/service/soap/SoapMessage.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.triploa.example/service/soap/GetSentMessages", RequestNamespace="http://soap.triploa.example/service/soap/", ResponseNamespace="http://soap.triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSMessage GetSentMessages(string authToken, int start, int max) {
            // Invoke matches the array entries to this method's parameters by position, so the
            // order authToken, start, max must follow the signature. start and max are passed on
            // with no local range check.
            object[] results = this.Invoke("GetSentMessages", new object[] {
                        authToken,
                        start,
                        max});
            // A SOAP fault makes Invoke throw a SoapException, so this cast is reached only with a
            // reply whose first element is the deserialized return value.
            return ((WSMessage)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSentMessages(string authToken, int start, int max, System.AsyncCallback callback, object asyncState) {
            // Returns at once while the request runs in the background; callback, if given, fires
            // on completion, with asyncState available through the IAsyncResult.
            return this.BeginInvoke("GetSentMessages", new object[] {
                        authToken,
                        start,
                        max}, callback, asyncState);
        }
        
        /// <remarks/>
        public WSMessage EndGetSentMessages(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any exception raised
            // during the call, so each Begin call needs a matching End with its own IAsyncResult
            // to observe the outcome.
            object[] results = this.EndInvoke(asyncResult);
            return ((WSMessage)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.triploa.example/service/soap/DeleteMessage", RequestNamespace="http://soap.triploa.example/service/soap/", ResponseNamespace="http://soap.triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool DeleteMessage(string authToken, int messageId) {
            // messageId is sent as is; whether it names an existing message is known only from the
            // WSBool that comes back.
            object[] results = this.Invoke("DeleteMessage", new object[] {
                        authToken,
                        messageId});
            return ((WSBool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteMessage(string authToken, int messageId, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the synchronous DeleteMessage; the WSBool is obtained later
            // through EndDeleteMessage.
            return this.BeginInvoke("DeleteMessage", new object[] {
                        authToken,
                        messageId}, callback, asyncState);
        }
        
        /// <remarks/>
        public WSBool EndDeleteMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.triploa.example/service/soap/SendMessage", RequestNamespace="http://soap.triploa.example/service/soap/", ResponseNamespace="http://soap.triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool SendMessage(string authToken, Message msg, string[] receivers) {
            // msg is serialized with all its public properties, including Id, Sender, Receiver and
            // IsRead, alongside the separate receivers array. The proxy does not reconcile
            // msg.Receiver with receivers.
            object[] results = this.Invoke("SendMessage", new object[] {
                        authToken,
                        msg,
                        receivers});
            return ((WSBool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendMessage(string authToken, Message msg, string[] receivers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendMessage", new object[] {
                        authToken,
                        msg,
                        receivers}, callback, asyncState);
        }
        
        /// <remarks/>
        public WSBool EndSendMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Only the payload flag is typed here; Status and Message sit on the WSObject base of
            // the same object and must be read from it.
            return ((WSBool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.triploa.example/service/soap/MarkMessageAsRead", RequestNamespace="http://soap.triploa.example/service/soap/", ResponseNamespace="http://soap.triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool MarkMessageAsRead(string authToken, int messageId) {
            // Same pattern as DeleteMessage: two arguments in signature order and a WSBool reply.
            object[] results = this.Invoke("MarkMessageAsRead", new object[] {
                        authToken,
                        messageId});
            return ((WSBool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkMessageAsRead(string authToken, int messageId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkMessageAsRead", new object[] {
                        authToken,
                        messageId}, callback, asyncState);
        }
        
        /// <remarks/>
        public WSBool EndMarkMessageAsRead(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.triploa.example/service/soap/GetReceivedMessages", RequestNamespace="http://soap.triploa.example/service/soap/", ResponseNamespace="http://soap.triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSMessage GetReceivedMessages(string authToken, int start, int max) {
            // Paging arguments mirror GetSentMessages. For example, start 20 and max 10 are sent
            // as exactly those two integers; the proxy neither validates nor adjusts them.
            object[] results = this.Invoke("GetReceivedMessages", new object[] {
                        authToken,
                        start,
                        max});
            return ((WSMessage)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetReceivedMessages(string authToken, int start, int max, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReceivedMessages", new object[] {
                        authToken,
                        start,
                        max}, callback, asyncState);
        }
        
        /// <remarks/>
        public WSMessage EndGetReceivedMessages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSMessage)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.triploa.example/service/soap/GetUnreadMessages", RequestNamespace="http://soap.triploa.example/service/soap/", ResponseNamespace="http://soap.triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSMessage GetUnreadMessages(string authToken) {
            // Takes only the token, so there is no paging here, and the size of the reply's
            // Payload is set entirely by the response.
            object[] results = this.Invoke("GetUnreadMessages", new object[] {
                        authToken});
            return ((WSMessage)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUnreadMessages(string authToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUnreadMessages", new object[] {
                        authToken}, callback, asyncState);
        }
        
        /// <remarks/>
        public WSMessage EndGetUnreadMessages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSMessage)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://soap.triploa.example/service/soap/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSBool))]
    public abstract partial class WSObject {
        
        /// <summary>
        /// Status and Message are stored as received, with no parsing or checks in this type. Any
        /// meaning given to their values belongs to calling code.
        /// </summary>
        private string statusField;
        
        private string messageField;
        
        /// <summary>
        /// CacheID is only carried through; nothing in this file reads it.
        /// </summary>
        private string cacheIDField;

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
        
        /// <remarks/>
        public string CacheID {
            get {
                return this.cacheIDField;
            }
            set {
                this.cacheIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://soap.triploa.example/service/soap/")]
    public partial class WSMessage : WSObject {
        
        /// <summary>
        /// Left null by the XML serializer when the response has no Payload element, so code that
        /// loops over it should check for null before reading Length.
        /// </summary>
        private Message[] payloadField;

        /// <remarks/>
        public Message[] Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://soap.triploa.example/service/soap/")]
    public partial class Message {
        
        /// <summary>
        /// An int, like the messageId argument taken by DeleteMessage and MarkMessageAsRead.
        /// </summary>
        private int idField;
        
        private string senderField;
        
        /// <summary>
        /// Holds several recipients per message, the same shape as the receivers argument of
        /// SendMessage.
        /// </summary>
        private string[] receiverField;
        
        private string titleField;
        
        private string textField;
        
        /// <summary>
        /// Priority and IsRead default to false when missing from the XML, so an absent flag reads
        /// the same as an explicit false.
        /// </summary>
        private bool priorityField;
        
        private bool isReadField;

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
        public string Sender {
            get {
                return this.senderField;
            }
            set {
                this.senderField = value;
            }
        }
        
        /// <remarks/>
        public string[] Receiver {
            get {
                return this.receiverField;
            }
            set {
                this.receiverField = value;
            }
        }
        
        /// <remarks/>
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        public bool Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        /// <remarks/>
        public bool IsRead {
            get {
                return this.isReadField;
            }
            set {
                this.isReadField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://soap.triploa.example/service/soap/")]
    public partial class WSBool : WSObject {
        
        /// <summary>
        /// With no Payload element in the response this stays false, which cannot be told apart
        /// from a reply that sent false.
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
}
