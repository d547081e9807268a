/*
 * Wraps a SOAP web service about trips in a typed client, together with the data classes its
 * messages carry. SoapTrip turns each call into a document/literal request whose wrapper element
 * is named after the operation. The base protocol class serializes the argument array, posts it to
 * the endpoint URL and deserializes the reply into the declared return type. Every reply is one of
 * four envelope classes derived from the abstract WSObject, which adds status, message and cache
 * strings around a payload. That payload is a boolean, an integer, or an array of TripInfo or
 * FullTripInfo records. Trip records nest UserInfo, StageInfo, PlaceInfo and VehicleInfo, and the
 * XmlSerializer reads and writes them purely through their public properties.
 */
namespace TripLOAMobile.WS_SoapTrip {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Client proxy in which each service operation appears as a blocking method plus a Begin/End
    /// pair following the asynchronous pattern. DebuggerStepThrough makes the debugger step over
    /// these bodies. The XmlInclude of WSObject makes the envelope hierarchy known to the
    /// serializer, and WSObject's own XmlInclude attributes in turn name the concrete subclasses a
    /// reply may contain.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SoapTripSoap", Namespace="http://triploa.example/service/soap/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSObject))]
    public class SoapTrip : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is fixed at construction. Each call is posted to whatever Url holds at that
        /// moment, so assigning Url afterwards sends later calls to another host.
        /// </summary>
        public SoapTrip() {
            this.Url = "https://service.triploa.example/service/soap/SoapTrip.asmx";
        }
        
        /// <summary>
        /// The attribute's first argument becomes the SOAPAction header. Wrapped means the request
        /// is one element named after the operation, in the request namespace, with one child
        /// element per parameter, and the response is unwrapped the same way. Unlike every other
        /// operation here, this one sends only the trip id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/getTrip", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSTrip getTrip(int trip_id) {
            // Invoke finds this method's serialization metadata through the name string, so the
            // string must equal the C# method name exactly, and the object array must list the
            // arguments in declaration order. A SOAP fault in the reply is thrown as a
            // SoapException before any result is read.
            object[] results = this.Invoke("getTrip", new object[] {
                        trip_id});
            // Invoke returns the unwrapped response values in order, and the single return value
            // sits at index 0, already deserialized as WSTrip; the cast only restates that type.
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns at once. The callback runs when the
        /// reply arrives, and asyncState comes back through IAsyncResult.AsyncState. The name given
        /// to BeginInvoke refers to the synchronous method, whose attribute supplies the SOAP
        /// settings for this pair as well.
        /// </summary>
        public System.IAsyncResult BegingetTrip(int trip_id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTrip", new object[] {
                        trip_id}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BegingetTrip on this same client. EndInvoke
        /// blocks until the reply is in and rethrows any fault raised during the call, so with the
        /// asynchronous form, failures appear only here.
        /// </summary>
        public WSTrip EndgetTrip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// Sends a token and a trip id and gets back the detailed record form, wrapped in
        /// WSFullTrip, whose payload is an array of FullTripInfo rather than the summary TripInfo
        /// used by getTrip.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/GetTripDetails", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSFullTrip GetTripDetails(string authToken, int tripID) {
            object[] results = this.Invoke("GetTripDetails", new object[] {
                        authToken,
                        tripID});
            return ((WSFullTrip)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of GetTripDetails. The argument array repeats the synchronous order
        /// of token, then id, because both forms share one set of metadata.
        /// </summary>
        public System.IAsyncResult BeginGetTripDetails(string authToken, int tripID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTripDetails", new object[] {
                        authToken,
                        tripID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginGetTripDetails, returning the WSFullTrip envelope or rethrowing the
        /// call's error.
        /// </summary>
        public WSFullTrip EndGetTripDetails(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSFullTrip)(results[0]));
        }
        
        /// <summary>
        /// BookTrip, CancelTrip, AddTripToFavorites, RemoveTripFromFavorites, IsBooked,
        /// IsInFavorites and DeleteTrip share this shape: a token and one trip id go in, and a
        /// WSBool envelope comes out. Its bool Payload reads as false when the reply omits it, so a
        /// caller cannot tell a false answer from a missing one by Payload alone; Status and
        /// Message travel with it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/BookTrip", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool BookTrip(string authToken, int tripID) {
            object[] results = this.Invoke("BookTrip", new object[] {
                        authToken,
                        tripID});
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of BookTrip. The callback may run on a thread other than the caller's.
        /// </summary>
        public System.IAsyncResult BeginBookTrip(string authToken, int tripID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BookTrip", new object[] {
                        authToken,
                        tripID}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes BeginBookTrip and yields its WSBool, or rethrows the failure.
        /// </summary>
        public WSBool EndBookTrip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Same token-and-id request as BookTrip, under its own SOAPAction and wrapper element
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/CancelTrip", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool CancelTrip(string authToken, int tripID) {
            object[] results = this.Invoke("CancelTrip", new object[] {
                        authToken,
                        tripID});
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous CancelTrip. Its pending result must later be passed to EndCancelTrip, not
        /// to another End method.
        /// </summary>
        public System.IAsyncResult BeginCancelTrip(string authToken, int tripID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelTrip", new object[] {
                        authToken,
                        tripID}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the CancelTrip reply arrives, then returns the unwrapped WSBool.
        /// </summary>
        public WSBool EndCancelTrip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Takes the same two arguments as the booking calls. The answer comes back in the WSBool
        /// Payload.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/AddTripToFavorites", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool AddTripToFavorites(string authToken, int tripID) {
            object[] results = this.Invoke("AddTripToFavorites", new object[] {
                        authToken,
                        tripID});
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Starts AddTripToFavorites asynchronously with the same argument order as the blocking
        /// call.
        /// </summary>
        public System.IAsyncResult BeginAddTripToFavorites(string authToken, int tripID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddTripToFavorites", new object[] {
                        authToken,
                        tripID}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the AddTripToFavorites result, rethrowing any error from the call.
        /// </summary>
        public WSBool EndAddTripToFavorites(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Counterpart to AddTripToFavorites, with an identical message shape apart from the
        /// operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/RemoveTripFromFavorites", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool RemoveTripFromFavorites(string authToken, int tripID) {
            object[] results = this.Invoke("RemoveTripFromFavorites", new object[] {
                        authToken,
                        tripID});
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking RemoveTripFromFavorites. The state object is carried through untouched.
        /// </summary>
        public System.IAsyncResult BeginRemoveTripFromFavorites(string authToken, int tripID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveTripFromFavorites", new object[] {
                        authToken,
                        tripID}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends RemoveTripFromFavorites and returns its envelope.
        /// </summary>
        public WSBool EndRemoveTripFromFavorites(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Sends the token and trip id as the calls above do, and reads its answer from Payload on
        /// the returned WSBool. FullTripInfo also has an IsBooked property of its own.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/IsBooked", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool IsBooked(string authToken, int tripID) {
            object[] results = this.Invoke("IsBooked", new object[] {
                        authToken,
                        tripID});
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous IsBooked. Complete it with EndIsBooked.
        /// </summary>
        public System.IAsyncResult BeginIsBooked(string authToken, int tripID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsBooked", new object[] {
                        authToken,
                        tripID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the IsBooked envelope once the reply is available.
        /// </summary>
        public WSBool EndIsBooked(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Takes the same arguments as IsBooked and returns its answer the same way, as a WSBool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/IsInFavorites", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool IsInFavorites(string authToken, int tripID) {
            object[] results = this.Invoke("IsInFavorites", new object[] {
                        authToken,
                        tripID});
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Starts IsInFavorites without waiting for the reply.
        /// </summary>
        public System.IAsyncResult BeginIsInFavorites(string authToken, int tripID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsInFavorites", new object[] {
                        authToken,
                        tripID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes IsInFavorites, rethrowing any fault.
        /// </summary>
        public WSBool EndIsInFavorites(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// start and max pass through unchanged as integers, and how they select part of the list
        /// is left to the service. The reply is a WSTrip whose Payload may be an empty array, or
        /// null when the element is absent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/BookedTrips", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSTrip BookedTrips(string authToken, int start, int max) {
            object[] results = this.Invoke("BookedTrips", new object[] {
                        authToken,
                        start,
                        max});
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous BookedTrips with the three arguments in the blocking order.
        /// </summary>
        public System.IAsyncResult BeginBookedTrips(string authToken, int start, int max, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BookedTrips", new object[] {
                        authToken,
                        start,
                        max}, callback, asyncState);
        }
        
        /// <summary>
        /// Yields the BookedTrips envelope or the error raised during the call.
        /// </summary>
        public WSTrip EndBookedTrips(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// Same token, start and max shape as BookedTrips, returning a WSTrip list envelope.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/OfferedTrips", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSTrip OfferedTrips(string authToken, int start, int max) {
            object[] results = this.Invoke("OfferedTrips", new object[] {
                        authToken,
                        start,
                        max});
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// Begins OfferedTrips asynchronously.
        /// </summary>
        public System.IAsyncResult BeginOfferedTrips(string authToken, int start, int max, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("OfferedTrips", new object[] {
                        authToken,
                        start,
                        max}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends OfferedTrips and returns its WSTrip.
        /// </summary>
        public WSTrip EndOfferedTrips(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// Third list call with the BookedTrips shape. Its Payload array is read the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/FavoritesTrips", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSTrip FavoritesTrips(string authToken, int start, int max) {
            object[] results = this.Invoke("FavoritesTrips", new object[] {
                        authToken,
                        start,
                        max});
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking FavoritesTrips.
        /// </summary>
        public System.IAsyncResult BeginFavoritesTrips(string authToken, int start, int max, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FavoritesTrips", new object[] {
                        authToken,
                        start,
                        max}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes FavoritesTrips and returns the list envelope.
        /// </summary>
        public WSTrip EndFavoritesTrips(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// freeSeats is a byte, so only 0 to 255 can be sent and wider counts must be converted
        /// before the call. departureDate is written as xs:dateTime, so its DateTimeKind decides
        /// whether a time-zone offset appears. The integer answer arrives in the WSInt Payload,
        /// which reads as 0 if the reply leaves it out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/CreateTrip", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSInt CreateTrip(string authToken, string departureCoords, string arrivalCoords, System.DateTime departureDate, string generalNotes, byte freeSeats) {
            object[] results = this.Invoke("CreateTrip", new object[] {
                        authToken,
                        departureCoords,
                        arrivalCoords,
                        departureDate,
                        generalNotes,
                        freeSeats});
            return ((WSInt)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous CreateTrip. All six arguments must keep the synchronous order, or the
        /// serializer assigns values to the wrong elements.
        /// </summary>
        public System.IAsyncResult BeginCreateTrip(string authToken, string departureCoords, string arrivalCoords, System.DateTime departureDate, string generalNotes, byte freeSeats, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateTrip", new object[] {
                        authToken,
                        departureCoords,
                        arrivalCoords,
                        departureDate,
                        generalNotes,
                        freeSeats}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes CreateTrip and returns the WSInt envelope.
        /// </summary>
        public WSInt EndCreateTrip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSInt)(results[0]));
        }
        
        /// <summary>
        /// Sends a whole FullTripInfo. The serializer writes its inherited TripInfo properties and
        /// all of its own, with null nullable members written as xsi:nil and null strings or arrays
        /// left out, so the service receives whatever the object holds at the moment of the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/SaveTrip", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSInt SaveTrip(string authToken, FullTripInfo trip) {
            object[] results = this.Invoke("SaveTrip", new object[] {
                        authToken,
                        trip});
            return ((WSInt)(results[0]));
        }
        
        /// <summary>
        /// Starts SaveTrip asynchronously. The trip object is serialized when the request is
        /// written, so changing it before then can alter what is sent.
        /// </summary>
        public System.IAsyncResult BeginSaveTrip(string authToken, FullTripInfo trip, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveTrip", new object[] {
                        authToken,
                        trip}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the SaveTrip WSInt, or rethrows the call's error.
        /// </summary>
        public WSInt EndSaveTrip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSInt)(results[0]));
        }
        
        /// <summary>
        /// Shaped like BookTrip, but the parameter is spelled tripId, and that spelling becomes the
        /// child element name on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/DeleteTrip", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool DeleteTrip(string authToken, int tripId) {
            object[] results = this.Invoke("DeleteTrip", new object[] {
                        authToken,
                        tripId});
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking DeleteTrip with the same two arguments.
        /// </summary>
        public System.IAsyncResult BeginDeleteTrip(string authToken, int tripId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteTrip", new object[] {
                        authToken,
                        tripId}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes DeleteTrip and returns its WSBool.
        /// </summary>
        public WSBool EndDeleteTrip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Seven arguments go out in this fixed order. The date bounds are non-nullable DateTime
        /// values, so every search sends both dates and there is no way to omit one. start and max
        /// are passed just as in the other list calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/TripSearch", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSTrip TripSearch(string authToken, string from, string to, System.DateTime fromDate, System.DateTime toDate, int start, int max) {
            object[] results = this.Invoke("TripSearch", new object[] {
                        authToken,
                        from,
                        to,
                        fromDate,
                        toDate,
                        start,
                        max});
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous TripSearch, mirroring the synchronous argument order exactly.
        /// </summary>
        public System.IAsyncResult BeginTripSearch(string authToken, string from, string to, System.DateTime fromDate, System.DateTime toDate, int start, int max, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TripSearch", new object[] {
                        authToken,
                        from,
                        to,
                        fromDate,
                        toDate,
                        start,
                        max}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends TripSearch and returns the WSTrip list envelope.
        /// </summary>
        public WSTrip EndTripSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSTrip)(results[0]));
        }
        
        /// <summary>
        /// seatsNo is a byte, like freeSeats in CreateTrip, while tolerance is a plain int with no
        /// range enforced on this side. The three strings are sent as given, and a null one is left
        /// out of the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://triploa.example/service/soap/RequestReservation", RequestNamespace="http://triploa.example/service/soap/", ResponseNamespace="http://triploa.example/service/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBool RequestReservation(string authToken, int tripId, string fromCoords, string toCoords, byte seatsNo, int tolerance, string notes) {
            object[] results = this.Invoke("RequestReservation", new object[] {
                        authToken,
                        tripId,
                        fromCoords,
                        toCoords,
                        seatsNo,
                        tolerance,
                        notes});
            return ((WSBool)(results[0]));
        }
        
        /// <summary>
        /// Starts RequestReservation. The state object does not affect the request and is only
        /// returned through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginRequestReservation(string authToken, int tripId, string fromCoords, string toCoords, byte seatsNo, int tolerance, string notes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestReservation", new object[] {
                        authToken,
                        tripId,
                        fromCoords,
                        toCoords,
                        seatsNo,
                        tolerance,
                        notes}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes RequestReservation and returns its WSBool.
        /// </summary>
        public WSBool EndRequestReservation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBool)(results[0]));
        }
    }
    
    /// <summary>
    /// Abstract base of every reply envelope. The XmlInclude attributes list its four subclasses so
    /// the serializer can map an xsi:type in a reply to the right class; a new envelope class must
    /// be listed here too, or replies that name it cannot be deserialized.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSBool))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSInt))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSFullTrip))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSTrip))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public abstract class WSObject {
        
        /// <summary>
        /// Status, Message and CacheID are plain strings that the serializer copies in and out.
        /// This code never checks or interprets them, and each reads as null when its element is
        /// absent.
        /// </summary>
        private string statusField;
        
        private string messageField;
        
        private string cacheIDField;
        
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        public string CacheID {
            get {
                return this.cacheIDField;
            }
            set {
                this.cacheIDField = value;
            }
        }
    }
    
    /// <summary>
    /// Envelope for getTrip and the list calls. Because TripInfo carries an XmlInclude for
    /// FullTripInfo, an array element marked with xsi:type as the derived class is read as a
    /// FullTripInfo within the same array.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class WSTrip : WSObject {
        
        /// <summary>
        /// Null when the reply has no Payload element, and a zero-length array when the wrapper is
        /// present but empty, so callers need to handle both cases.
        /// </summary>
        private TripInfo[] payloadField;
        
        /// <summary>
        /// A string, unlike the int ID on TripInfo. Nothing in this code links the two.
        /// </summary>
        private string idField;
        
        public TripInfo[] Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
        
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <summary>
    /// Summary trip record and base class of FullTripInfo. ID is a plain int that reads as 0 when
    /// missing, while the two nullable members can express absence through xsi:nil.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FullTripInfo))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class TripInfo {
        
        private int idField;
        
        /// <summary>
        /// Nested UserInfo element, left null if the reply omits it.
        /// </summary>
        private UserInfo ownerField;
        
        private string departureField;
        
        private string arrivalField;

        private System.Nullable<System.DateTime> departureDateField;
        
        private System.Nullable<decimal> estimatedBudgetField;
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public UserInfo Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        public string Departure {
            get {
                return this.departureField;
            }
            set {
                this.departureField = value;
            }
        }
        
        public string Arrival {
            get {
                return this.arrivalField;
            }
            set {
                this.arrivalField = value;
            }
        }
        
        /// <summary>
        /// IsNullable makes a null value serialize as an empty element with xsi:nil set to true
        /// instead of being dropped. That element reads back as null, and so does a missing one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DepartureDate {
            get {
                return this.departureDateField;
            }
            set {
                this.departureDateField = value;
            }
        }

        /// <summary>
        /// Same nil handling as DepartureDate. Using decimal keeps the amount exact through the
        /// text round trip, and this class attaches no currency to it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> EstimatedBudget {
            get {
                return this.estimatedBudgetField;
            }
            set {
                this.estimatedBudgetField = value;
            }
        }
    }
    
    /// <summary>
    /// Compact user record that appears as Owner in trips and in the ReservatedUsers array of
    /// FullTripInfo. UserID and NumericFeedbacks are value types and read as 0 when absent.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class UserInfo {
        
        private int userIDField;
        
        private string usernameField;
        
        /// <summary>
        /// Non-nullable decimal, so a missing element and a real zero look the same to callers.
        /// </summary>
        private decimal numericFeedbacksField;
        
        public int UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public decimal NumericFeedbacks {
            get {
                return this.numericFeedbacksField;
            }
            set {
                this.numericFeedbacksField = value;
            }
        }
    }
    
    /// <summary>
    /// Vehicle data attached to a stage. Id and MaxSeatNumber are plain ints, always written on
    /// output and defaulted to 0 on input, while the two float figures are nullable.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class VehicleInfo {
        
        private int idField;
        
        private string modelField;
        
        private System.Nullable<float> co2EmissionField;
        
        private System.Nullable<float> fuelConsumptionField;
        
        private VehicleTypes vehicleClassField;
        
        private int maxSeatNumberField;

        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <summary>
        /// Nullable like FuelConsumption below, so an unknown figure is sent as xsi:nil rather than
        /// as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<float> Co2Emission {
            get {
                return this.co2EmissionField;
            }
            set {
                this.co2EmissionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<float> FuelConsumption {
            get {
                return this.fuelConsumptionField;
            }
            set {
                this.fuelConsumptionField = value;
            }
        }
        
        /// <summary>
        /// Typed as VehicleTypes and written through that type's own XML mapping.
        /// </summary>
        public VehicleTypes VehicleClass {
            get {
                return this.vehicleClassField;
            }
            set {
                this.vehicleClassField = value;
            }
        }
        
        public int MaxSeatNumber {
            get {
                return this.maxSeatNumberField;
            }
            set {
                this.maxSeatNumberField = value;
            }
        }
    }
    
    /// <summary>
    /// A place given as two strings, an address and a coordinate text. Neither is parsed or checked
    /// here, and both read as null when absent.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class PlaceInfo {
        
        private string addressField;
        
        private string coordsField;
        
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public string Coords {
            get {
                return this.coordsField;
            }
            set {
                this.coordsField = value;
            }
        }
    }
    
    /// <summary>
    /// One leg of a trip from Origin to Destination, with its own budget, time and vehicle.
    /// FullTripInfo holds an array of these in Stages.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class StageInfo {

        private PlaceInfo originField;

        private PlaceInfo destinationField;

        /// <summary>
        /// Nullable int with xsi:nil handling, so an unknown count stays distinct from 0.
        /// </summary>
        private System.Nullable<int> busySeatsField;

        /// <summary>
        /// A plain double, always written and read as 0 when the reply omits it. Unlike its
        /// neighbours, it has no way to express an unknown value.
        /// </summary>
        private double distanceField;

        private System.Nullable<decimal> estimatedBudgetField;

        /// <summary>
        /// A nullable short, so when set it lies between -32768 and 32767.
        /// FullTripInfo.EstimatedTime uses the same type.
        /// </summary>
        private System.Nullable<short> estimatedTimeField;

        private VehicleInfo vehicleField;

        public PlaceInfo Origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }

        public PlaceInfo Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> BusySeats {
            get {
                return this.busySeatsField;
            }
            set {
                this.busySeatsField = value;
            }
        }

        public double Distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> EstimatedBudget {
            get {
                return this.estimatedBudgetField;
            }
            set {
                this.estimatedBudgetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> EstimatedTime {
            get {
                return this.estimatedTimeField;
            }
            set {
                this.estimatedTimeField = value;
            }
        }

        public VehicleInfo Vehicle {
            get {
                return this.vehicleField;
            }
            set {
                this.vehicleField = value;
            }
        }
    }
    
    /// <summary>
    /// Envelope holding one int Payload, returned by CreateTrip and SaveTrip. Payload is 0 if the
    /// element is absent.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class WSInt : WSObject {
        
        private int payloadField;
        
        public int Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
    }
    
    /// <summary>
    /// Envelope holding one bool Payload, returned by the booking, favorites, query, delete and
    /// reservation calls.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class WSBool : WSObject {
        
        private bool payloadField;
        
        public bool Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
    }
    
    /// <summary>
    /// Envelope returned by GetTripDetails. Its payload is an array of FullTripInfo, and unlike
    /// WSTrip it has no ID member.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class WSFullTrip : WSObject {
        
        private FullTripInfo[] payloadField;
        
        public FullTripInfo[] Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
    }
    
    /// <summary>
    /// Detailed trip record extending TripInfo, so every summary property comes along with it.
    /// SaveTrip sends this type and GetTripDetails returns it. Plain bool members read as false
    /// when absent, while the nullable ones use xsi:nil for unknown values.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://triploa.example/service/soap/")]
    public class FullTripInfo : TripInfo {
        
        private bool accomplishedField;
        
        /// <summary>
        /// Nullable float with nil support. This class fixes no unit for it.
        /// </summary>
        private System.Nullable<float> deviationRadiusField;
        
        private bool draftField;
        
        /// <summary>
        /// Same name and type as StageInfo.EstimatedTime, but a separate value. Nothing here sums
        /// the stage times or compares them with it.
        /// </summary>
        private System.Nullable<short> estimatedTimeField;
        
        private System.Nullable<bool> requireLicensedField;
        
        private System.Nullable<decimal> realBudgetField;
        
        private System.Nullable<short> realTimeField;
        
        /// <summary>
        /// Nullable DateTime that follows the same xs:dateTime and nil rules as DepartureDate.
        /// </summary>
        private System.Nullable<System.DateTime> reservationExpirationDateField;
        
        private string notesField;
        
        private System.Nullable<bool> acceptSmokerField;
        
        /// <summary>
        /// Nullable byte, so 0 to 255 when set, the same range as the freeSeats argument of
        /// CreateTrip.
        /// </summary>
        private System.Nullable<byte> freeSeatsField;
        
        private System.Nullable<bool> isFrequentField;
        
        /// <summary>
        /// Array of UserInfo: null when absent, and zero-length for an empty wrapper. The property
        /// name is the XML element name, so renaming it breaks the match with the service.
        /// </summary>
        private UserInfo[] reservatedUsersField;
        
        /// <summary>
        /// IsBooked, IsInFavorites and IsOffered are plain bools, written even when false and read
        /// as false when missing.
        /// </summary>
        private bool isBookedField;
        
        private bool isInFavoritesField;
        
        private bool isOfferedField;
        
        private StageInfo[] stagesField;

        public bool Accomplished {
            get {
                return this.accomplishedField;
            }
            set {
                this.accomplishedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<float> DeviationRadius {
            get {
                return this.deviationRadiusField;
            }
            set {
                this.deviationRadiusField = value;
            }
        }
        
        public bool Draft {
            get {
                return this.draftField;
            }
            set {
                this.draftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> EstimatedTime {
            get {
                return this.estimatedTimeField;
            }
            set {
                this.estimatedTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> RequireLicensed {
            get {
                return this.requireLicensedField;
            }
            set {
                this.requireLicensedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> RealBudget {
            get {
                return this.realBudgetField;
            }
            set {
                this.realBudgetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> RealTime {
            get {
                return this.realTimeField;
            }
            set {
                this.realTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ReservationExpirationDate {
            get {
                return this.reservationExpirationDateField;
            }
            set {
                this.reservationExpirationDateField = value;
            }
        }
        
        public string Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> AcceptSmoker {
            get {
                return this.acceptSmokerField;
            }
            set {
                this.acceptSmokerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<byte> FreeSeats {
            get {
                return this.freeSeatsField;
            }
            set {
                this.freeSeatsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFrequent {
            get {
                return this.isFrequentField;
            }
            set {
                this.isFrequentField = value;
            }
        }
        
        public UserInfo[] ReservatedUsers {
            get {
                return this.reservatedUsersField;
            }
            set {
                this.reservatedUsersField = value;
            }
        }
        
        public bool IsBooked {
            get {
                return this.isBookedField;
            }
            set {
                this.isBookedField = value;
            }
        }
        
        public bool IsInFavorites {
            get {
                return this.isInFavoritesField;
            }
            set {
                this.isInFavoritesField = value;
            }
        }
        
        public bool IsOffered {
            get {
                return this.isOfferedField;
            }
            set {
                this.isOfferedField = value;
            }
        }
        
        /// <summary>
        /// Last member of the class. The serializer writes base-class members first and then these
        /// in declaration order, so reordering properties changes the XML that SaveTrip sends.
        /// </summary>
        public StageInfo[] Stages {
            get {
                return this.stagesField;
            }
            set {
                this.stagesField = value;
            }
        }
    }
}
