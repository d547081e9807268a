/*
 * Lets the UI talk to the SOAP services for login, messages, trips, geocoding and notifications
 * without blocking its own thread. A request method puts the calling control, the reply handler
 * and its argument into a RemoteRequest and queues a private MT_ worker on the ThreadPool. The
 * worker calls the service and turns the reply into event args: the status is okStatus, the
 * service's Message, or a localized error text chosen from the exception type. It then runs the
 * handler on the control's thread through Invoke or BeginInvoke. A successful login stores the
 * token, user, cached Credentials and list hashes that later calls depend on, and Logout clears
 * them after writing changed settings back through the CacheManager. Search, trip insertion and
 * booking geocode free-text addresses synchronously inside their workers, and search paging
 * carries criteria and a cursor from SendSearchRequest to Next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
using WS_SoapLogin = TripLOAMobile.WS_SoapLogin;
using WS_SoapTrip = TripLOAMobile.WS_SoapTrip;
using WS_SoapMessage = TripLOAMobile.WS_SoapMessage;
using WS_GeoRef = TripLOAMobile.WS_GeoRef;
using Microsoft.WindowsCE.Forms;
using TripLOAMobile.InternalEntities;
using TripLOAMobile.InternalEntities.ExtensionsMethods;
using System.Net;

using CompactFramework.Utilities.Localization;

namespace TripLOAMobile
{
    /// <summary>
    /// One instance holds a single session: the token and user set by a successful login, the
    /// Credentials object read from the cache, the booking and favourite markers, and the paging
    /// state of the last trip search. Request methods return at once and results arrive later in
    /// the handler passed in, on the thread of the control passed in. The synchronous members
    /// (settings, vehicle and buddy lists, avatar, logout) read or change cred directly, so they
    /// expect a completed login first.
    /// </summary>
    public class RemoteResourceProvider
    {
        /// <summary>
        /// Compared with the Status field of each service reply. Any other value is treated as
        /// failure, and the reply's Message is passed to the handler in place of the status.
        /// </summary>
        public const string okStatus = "ok";
        /// <summary>
        /// This constant and the next two are lookup keys for ResourceManager.Instance.GetString,
        /// so handlers receive the localized text and not the key. connErr is used for
        /// WebException, serverErr for InvalidOperationException and for most SoapException cases,
        /// and geocodeErr when an address could not be turned into coordinates.
        /// </summary>
        public const string connErr = "ConnErr";
        public const string serverErr = "ServerErr";
        public const string geocodeErr = "GeoCodeErr";
        public const string standardPassword = "******";

        /// <summary>
        /// Token returned by login and passed to the user, message and trip service calls. Null
        /// means there is no session; IsLogged tests for it and Logout sets it back to null.
        /// </summary>
        private string authenticationKey;
        /// <summary>
        /// Keys are trip IDs that this session booked successfully. MT_IsBooked answers true for
        /// them without calling the service, and a confirmed cancellation removes the key. Only the
        /// presence of a key is tested; the stored bool is always true. Logout clears the
        /// dictionary.
        /// </summary>
        private Dictionary<int, bool> booksTracer;
        /// <summary>
        /// Same scheme for favourites. A confirmed add fills it, a confirmed removal or Logout
        /// empties it, and MT_IsFavorite consults it before asking the service.
        /// </summary>
        private Dictionary<int, bool> favoritesTracer;

        /// <summary>
        /// Each delegate receives the event args of its kind of reply. Workers run it through the
        /// requesting control, so its body executes on that control's UI thread and may touch the
        /// form directly.
        /// </summary>
        public delegate void BooleanResponseHandler(BooleanResponseEventArgs e);
        public delegate void DetailsResponseHandler(DetailsResponseEventArgs e);
        public delegate void GeoCodeResponseHandler(GeoCodeResponseEventArgs e);
        public delegate void InsertTravelResponseHandler(InsertTravelResponseEventArgs e);
        public delegate void LoginResponseHandler(LoginEventArgs e);
        public delegate void MessageResponseHandler(MessageResponseEventArgs e);
        public delegate void NotificationListResposeHandler(NotificationListResposeEventArgs e);
        public delegate void ProfileResponseHandler(ProfileResponseEventArgs e);
        public delegate void TripListResponseHandler(TripListResponseEventArgs e);
        

        // Settings that need to be saved if changed before logout
        private bool cachedAnimation;
        /// <summary>
        /// Set when GetListOfVehicles or GetBuddyList stores a fresh list from the service, so that
        /// UpdateProfileInCacheIfNeeded writes cred back at logout. Logout resets both only after
        /// that write.
        /// </summary>
        private bool isListOfVehiclesChanged, isBuddyListChanged;
        /// <summary>
        /// Snapshot of cred.Language taken by RememberSettingsAtLoginTime and compared by
        /// IsLanguageChanged.
        /// </summary>
        private string cachedLanguage;
        /// <summary>
        /// Path given to SetAndLoadCurrentAvatar. A non-null value means the avatar changed since
        /// RememberSettingsAtLoginTime cleared it, and it forces a cache save at logout.
        /// </summary>
        private string pathNewAvatar;
        /// <summary>
        /// Hash values the server sent in its login reply. NeedToLoadTheListOfVehicles and
        /// NeedToLoadTheBuddyList compare them with the values stored in cred to decide whether to
        /// download a list again.
        /// </summary>
        private string receivedListOfVehiclesMD5, receivedBuddyListMD5;

        /// <summary>
        /// Carries one asynchronous call from its public method to the MT_ worker through the
        /// single ThreadPool state object. It holds the control whose thread must run the handler,
        /// the handler, and the argument for that call. All three are set only in the constructor
        /// and exposed read-only.
        /// </summary>
        private class RemoteRequest<DlgType, ArgType>
        {
            private System.Windows.Forms.Control control;
            private DlgType dlg;
            private ArgType state;

            /// <summary>
            /// Workers test the control for null before calling back, so a request built with a
            /// null control runs its service call but drops the reply.
            /// </summary>
            public RemoteRequest(System.Windows.Forms.Control control, DlgType dlg, ArgType state)
            {
                this.control = control;
                this.dlg = dlg;
                this.state = state;
            }

            public DlgType ResponseHandler
            {
                get
                {
                    return dlg;
                }
            }

            public ArgType State
            {
                get
                {
                    return state;
                }
            }

            public System.Windows.Forms.Control Control
            {
                get
                {
                    return control;
                }
            }
        }
              
        /// <summary>
        /// Returns true when cred has no stored vehicle-list hash yet, or when that hash differs
        /// from the one received at login. For example, a stored "A" and a received "B" means a
        /// reload, while "A" and "A" means the cached list is used. It reads cred, so it can only
        /// run after a successful login.
        /// </summary>
        private bool NeedToLoadTheListOfVehicles()
        {
            // if this is the first time to login into the service
            if (cred.ListVehiclesMD5 == null)
                return true;

            // If the login reply carried no hash, receivedListOfVehiclesMD5 is null and any stored
            // non-null hash differs from it, so the list is downloaded again.
            return (cred.ListVehiclesMD5 != receivedListOfVehiclesMD5);
        }

        /// <summary>
        /// Same test as NeedToLoadTheListOfVehicles, applied to the buddy-list hashes.
        /// </summary>
        private bool NeedToLoadTheBuddyList()
        {
            // if this is the first time to login into the service
            if (cred.BuddyListMD5 == null)
                return true;

            return (cred.BuddyListMD5 != receivedBuddyListMD5);
        }

        /// <summary>
        /// Synchronous: the SOAP call runs on the caller's thread, and nothing here catches its
        /// exceptions, so they reach the caller. The list is downloaded only when the hashes say
        /// so. Otherwise, or when the service status is not ok, the list already held in cred is
        /// returned.
        /// </summary>
        public List<TripLOAMobile.WS_SoapLogin.VehicleInfo> GetListOfVehicles()
        {
            if (this.NeedToLoadTheListOfVehicles())
            {
                WS_SoapLogin.SoapUser as_soapUser = new TripLOAMobile.WS_SoapLogin.SoapUser();
                WS_SoapLogin.WSUserVehicle wsw_result = as_soapUser.GetUserVehicleList(authenticationKey);

                if (wsw_result.Status == RemoteResourceProvider.okStatus)
                {
                    // cred.setListOfVehicles receives the whole reply. Marking the list as changed
                    // makes Logout persist cred together with it.
                    this.cred.setListOfVehicles(wsw_result);
                    this.isListOfVehiclesChanged = true;
                }
            }
            
            return this.cred.ListOfVeichles;
        }

        /// <summary>
        /// Buddy-list twin of GetListOfVehicles. It has the same synchronous behaviour, the same
        /// hash check and the same fallback to the list already held in cred.
        /// </summary>
        public List<TripLOAMobile.WS_SoapLogin.UserInfo> GetBuddyList()
        {
            if (this.NeedToLoadTheBuddyList())
            {
                WS_SoapLogin.SoapUser as_soapUser = new TripLOAMobile.WS_SoapLogin.SoapUser();
                WS_SoapLogin.WSUser wsw_result = as_soapUser.GetBuddyList(authenticationKey);

                if (wsw_result.Status == RemoteResourceProvider.okStatus)
                {
                    // As with the vehicle list, storing a fresh list sets the changed flag so that
                    // logout saves cred.
                    this.cred.setBuddyList(wsw_result);
                    this.isBuddyListChanged = true;
                }

            }

            return this.cred.BuddyList;

        }

        /// <summary>
        /// Takes the baseline that logout compares against: it clears any pending avatar path and
        /// records the current animation theme and language. It reads cred, so it belongs after a
        /// successful login. Calling it again later moves the baseline and hides earlier changes
        /// from UpdateProfileInCacheIfNeeded.
        /// </summary>
        public void RememberSettingsAtLoginTime()
        {
            pathNewAvatar = null;

            cachedAnimation = GetUserAnimationTheme();
            cachedLanguage = cred.Language;
        }

        public bool IsAnimationChanged()
        {
            // Returns true only if the theme flag now differs from the login-time snapshot.
            // Toggling the flag twice returns false, and no save is triggered by it.
            return ( cachedAnimation != cred.UseTriploaAnimationTheme);
        }

        public bool IsLanguageChanged()
        {
            // Ordinary string comparison against the snapshot. For example, "en" recorded and "it"
            // now gives true, and setting the language back to "en" gives false again.
            return (cachedLanguage != cred.Language);
        }

        /// <summary>
        /// Writes cred to the cache under its username when any tracked setting differs: a new
        /// avatar path, a changed theme or language, or a freshly downloaded vehicle or buddy list.
        /// Nothing is written otherwise. Logout calls it before disposing the cache manager, which
        /// it needs for the write.
        /// </summary>
        private void UpdateProfileInCacheIfNeeded()
        {
            if (pathNewAvatar != null ||
                IsAnimationChanged() ||
                IsLanguageChanged() ||
                isListOfVehiclesChanged ||
                isBuddyListChanged)
            {
                // Save the critical data in cache
                m_CacheMan.MT_SaveCriticalData(cred, cred.Username);
            }
        }

        /// <summary>
        /// These setters and getters act on cred directly, so they need a logged-in session.
        /// Changes stay in memory and reach the cache only at logout, through
        /// UpdateProfileInCacheIfNeeded.
        /// </summary>
        public void SetUserAnimationTheme(bool useTriploaMobileAnimationTheme)
        {
            cred.setAnimationTheme(useTriploaMobileAnimationTheme);
        }

        public void SetUserLanguage(string newLanguage)
        {
            cred.Language = newLanguage;
        }

        public string GetUserLanguage()
        {
            return cred.Language;
        }

        public bool GetUserAnimationTheme()
        {
            return cred.UseTriploaAnimationTheme;
        }

        /// <summary>
        /// Created once in the constructor and disposed in Logout. It lists saved profiles and
        /// reads and writes the Credentials of each username.
        /// </summary>
        private CacheManager m_CacheMan;

        /// <summary>
        /// Holds per-user settings, lists and the optionally saved password. It is loaded from the
        /// cache during login and written back by the first login overload and by
        /// UpdateProfileInCacheIfNeeded. actualUser is the first payload entry of the last
        /// successful login reply.
        /// </summary>
        private InternalEntities.Credentials cred;
        private WS_SoapLogin.UserInfo actualUser;

        /// <summary>
        /// Stores the new path on cred and also in pathNewAvatar. The second copy is what tells
        /// UpdateProfileInCacheIfNeeded that a save is due.
        /// </summary>
        internal void SetAndLoadCurrentAvatar(string path)
        {
            cred.PathAvatar = path;
            pathNewAvatar = path;
        }

        /// <summary>
        /// Starts logged out, with empty markers. maxNumberOfResult copies
        /// Welcome.MaxnumberOfResult once here, so later changes to that value do not affect this
        /// instance's paging.
        /// </summary>
        public RemoteResourceProvider()
        {
            this.authenticationKey = null;
            this.booksTracer = new Dictionary<int, bool>();
            this.favoritesTracer = new Dictionary<int, bool>();
            // The page size is shared by search, bookings, offered trips and favourites.
            m_CacheMan = new CacheManager("cacheFolder");
            maxNumberOfResult = Welcome.MaxnumberOfResult;
        }

        public decimal GetCurrentFeedbacks()
        {
            // Reads the feedback value of the UserInfo stored by the last successful login.
            return actualUser.NumericFeedbacks;
        }

        /// <summary>
        /// Returns "" when nobody is logged in. String.Format also turns a null Username into "".
        /// </summary>
        internal string GetCurrentUserName()
        {
            if (actualUser == null)
                return "";
            return String.Format("{0}", actualUser.Username);
        } 

        internal System.Drawing.Image GetCurrentAvatar()
        {
            // Falls back to the unknownUser image from the project resources when cred holds no
            // avatar.
            if (cred.Avatar == null)
                return global::TripLOAMobile.Properties.Resources.unknownUser;
            return cred.Avatar;
        }
        
        /// <summary>
        /// Base for every reply. Status is okStatus on success. Otherwise it is the Message text
        /// from the service reply, or a localized error string that the worker chose from the
        /// exception type.
        /// </summary>
        public class ResponseEventArgs : EventArgs
        {
            private string status;

            public ResponseEventArgs(string status)
            {
                this.status = status;
            }

            public string Status
            {
                get
                {
                    return this.status;
                }
            }
        }

        /// <summary>
        /// Succeed carries the service's boolean payload. Workers set it to false whenever they
        /// catch an exception.
        /// </summary>
        public class BooleanResponseEventArgs : ResponseEventArgs
        {
            private bool succeed;

            public BooleanResponseEventArgs(bool succeed, string status)
                : base(status)
            {
                this.succeed = succeed;
            }

            public bool Succeed
            {
                get
                {
                    return succeed;
                }
            }
        }

        /// <summary>
        /// Profile is null whenever the worker caught an exception.
        /// </summary>
        public class ProfileResponseEventArgs : ResponseEventArgs
        {
            private WS_SoapLogin.ProfileInfo profile;

            public ProfileResponseEventArgs(WS_SoapLogin.ProfileInfo profile, string status)
                : base(status)
            {
                this.profile = profile;
            }

            public WS_SoapLogin.ProfileInfo Profile
            {
                get
                {
                    return profile;
                }
            }

        }

        public void GetCurrentProfile(System.Windows.Forms.Control requirer, ProfileResponseHandler callback)
        {
            // Reads the logged-in user's ID from actualUser on the caller's thread, at the moment
            // of the call, and carries it as the request state.
            RemoteRequest<ProfileResponseHandler, int> request = new RemoteRequest<ProfileResponseHandler, int>(requirer, callback, this.actualUser.UserID);
            // The lambda casts the ThreadPool state back to the exact RemoteRequest type. The type
            // arguments used here and in the worker's signature must match, or the cast throws on
            // the pool thread.
            System.Threading.WaitCallback cb = (state) => { this.MT_GetProfile((RemoteRequest<ProfileResponseHandler, int>)state); };
            ThreadPool.QueueUserWorkItem(cb, request);
        }

        public void GetProfile(int userID, System.Windows.Forms.Control requirer, ProfileResponseHandler callback)
        {
            // Same worker as GetCurrentProfile, but for any user ID given by the caller.
            RemoteRequest<ProfileResponseHandler, int> request = new RemoteRequest<ProfileResponseHandler, int>(requirer, callback, userID);
            System.Threading.WaitCallback cb = (state) => { this.MT_GetProfile((RemoteRequest<ProfileResponseHandler, int>)state); };
            ThreadPool.QueueUserWorkItem(cb, request);
        }

        /// <summary>
        /// Runs on a pool thread. The handler receives the first payload entry together with the
        /// status, so even on a non-ok reply it is handed Payload[0] as the service returned it.
        /// </summary>
        private void MT_GetProfile(RemoteRequest<ProfileResponseHandler, int> data)
        {
            int userID = data.State;

            // Three exception types are mapped to user text. WebException becomes connErr.
            // InvalidOperationException from the client proxy and SoapException from the service
            // become serverErr. In each case the handler receives a null profile.
            try
            {
                WS_SoapLogin.WSUserProfile wsprofile;
                WS_SoapLogin.SoapUser sprofile = new WS_SoapLogin.SoapUser();

                wsprofile = sprofile.getProfile(this.authenticationKey, userID);

                string status = (wsprofile.Status == okStatus) ? wsprofile.Status : wsprofile.Message;

                // Unlike the other workers, this success path uses BeginInvoke, which queues the
                // handler on the UI thread and lets the pool thread finish without waiting. The
                // error paths below use Invoke, which blocks the worker until the handler returns.
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.BeginInvoke(data.ResponseHandler, new ProfileResponseEventArgs(wsprofile.Payload[0], status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new ProfileResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new ProfileResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new ProfileResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        public class MessageResponseEventArgs : ResponseEventArgs
        {
            /// <summary>
            /// Messages is null when an exception was caught. Otherwise it is the service payload,
            /// passed through as given.
            /// </summary>
            private WS_SoapMessage.Message[] messages;

            public MessageResponseEventArgs(WS_SoapMessage.Message[] m, string status) : base(status)
            {
                this.messages = m;
            }

            public WS_SoapMessage.Message[] Messages
            {
                get
                {
                    return messages;
                }
            }
        }

        public void GetUnreadMessages(System.Windows.Forms.Control requirer, MessageResponseHandler callback)
        {
            // The state slot carries null, because this service call needs only the token.
            RemoteRequest<MessageResponseHandler, object> request = new RemoteRequest<MessageResponseHandler, object>( requirer, callback, null );
            ThreadPool.QueueUserWorkItem( ( state ) => { this.MT_GetUnreadMessages((RemoteRequest<MessageResponseHandler, object>)state); }, request );
        }

        private void MT_GetUnreadMessages(RemoteRequest<MessageResponseHandler, object> data)
        {
            // WebException and SoapException are mapped to connErr and serverErr. On an answered
            // call the handler gets the payload array with the status, whether or not the status
            // is ok.
            try
            {
                WS_SoapMessage.WSMessage wsresult;
                WS_SoapMessage.SoapMessage sresult = new WS_SoapMessage.SoapMessage();

                wsresult = sresult.GetUnreadMessages(this.authenticationKey);

                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new MessageResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new MessageResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new MessageResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        private class UnreadMessageReq
        {
            /// <summary>
            /// Holds the paging pair for GetReceivedMessages. start is sent as the service's start
            /// position and max as its count.
            /// </summary>
            public int start;
            public int max;

            public UnreadMessageReq(int s, int m)
            {
                this.start = s;
                this.max = m;
            }
        }

        public void GetReceivedMessages(System.Windows.Forms.Control requirer, MessageResponseHandler callback, int start, int max)
        {
            // No page arithmetic happens here. For example, start 10 and max 5 reach the service
            // unchanged.
            UnreadMessageReq umr = new UnreadMessageReq(start, max);
            RemoteRequest<MessageResponseHandler, UnreadMessageReq> request = new RemoteRequest<MessageResponseHandler, UnreadMessageReq>(requirer, callback, umr);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_GetReceivedMessages((RemoteRequest<MessageResponseHandler, UnreadMessageReq>)state); }, request);
        }

        private void MT_GetReceivedMessages(RemoteRequest<MessageResponseHandler, UnreadMessageReq> data)
        {
            try
            {
                WS_SoapMessage.WSMessage wsresult;
                WS_SoapMessage.SoapMessage sresult = new WS_SoapMessage.SoapMessage();

                // Both paging values come from the request state built by GetReceivedMessages.
                wsresult = sresult.GetReceivedMessages(this.authenticationKey, data.State.start, data.State.max);

                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new MessageResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new MessageResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new MessageResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new MessageResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        public void MarkMessageAsRead(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, int messageID)
        {
            // Marks one message as read. The service's boolean reply is forwarded as Succeed.
            RemoteRequest<BooleanResponseHandler, int> request = new RemoteRequest<BooleanResponseHandler, int>(requirer, callback, messageID);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_MarkMessageAsRead((RemoteRequest<BooleanResponseHandler, int>)state); }, request);
        }

        private void MT_MarkMessageAsRead(RemoteRequest<BooleanResponseHandler, int> data)
        {
            int messageID = data.State;

            try
            {
                WS_SoapMessage.SoapMessage smanager = new WS_SoapMessage.SoapMessage();
                WS_SoapMessage.WSBool wsresult = smanager.MarkMessageAsRead((this.authenticationKey), messageID);

                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                // In this worker a SoapException is reported with the connErr text. The sibling
                // message workers use serverErr for it.
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
        }

        private class ReceivedMessageReq
        {
            /// <summary>
            /// Bundles a message with its recipient names so both fit in the single state slot of
            /// RemoteRequest.
            /// </summary>
            public WS_SoapMessage.Message message;
            public string[] receivers;

            public ReceivedMessageReq(WS_SoapMessage.Message m, string[] r)
            {
                this.message = m;
                this.receivers = r;
            }
        }

        public void SendMessage(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, WS_SoapMessage.Message message, string[] receivers)
        {
            // Sends one message to the listed receivers. The message and the array are passed to
            // the service unchanged.
            ReceivedMessageReq data = new ReceivedMessageReq(message, receivers);
            RemoteRequest<BooleanResponseHandler, ReceivedMessageReq> request = new RemoteRequest<BooleanResponseHandler, ReceivedMessageReq>(requirer, callback, data);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendMessage((RemoteRequest<BooleanResponseHandler, ReceivedMessageReq>)state); }, request);
        }

        private void MT_SendMessage(RemoteRequest<BooleanResponseHandler, ReceivedMessageReq> data)
        {
            ReceivedMessageReq m = data.State;

            try
            {
                WS_SoapMessage.SoapMessage smanager = new WS_SoapMessage.SoapMessage();
                WS_SoapMessage.WSBool wsresult = smanager.SendMessage((this.authenticationKey), m.message, m.receivers);

                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        public void DeleteMessage(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, int messageID)
        {
            // Deletes a message by its ID. Succeed reflects the service's boolean payload.
            RemoteRequest<BooleanResponseHandler, int> request = new RemoteRequest<BooleanResponseHandler, int>(requirer, callback, messageID);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_DeleteMessage((RemoteRequest<BooleanResponseHandler, int>)state); }, request);
        }

        private void MT_DeleteMessage(RemoteRequest<BooleanResponseHandler, int> data)
        {
            int messageID = data.State;

            try
            {
                WS_SoapMessage.SoapMessage smanager = new WS_SoapMessage.SoapMessage();
                WS_SoapMessage.WSBool wsresult = smanager.DeleteMessage((this.authenticationKey), messageID);

                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        /// <summary>
        /// Get the saved profiles.
        /// </summary>
        /// <param name="userNames">Returned usernames. </param>
        /// <param name="arePwdSaved">Returned whether password are saved or not. A saved password is displayed in masked format.</param>
        public void GetProfiles(out string[] userNames, out bool[] arePwdSaved)
        {
            m_CacheMan.GetProfiles(out userNames, out arePwdSaved);
        }

        public bool IsLogged()
        {
            // True between a successful login and Logout, judged only by whether the token is
            // present.
            return (this.authenticationKey != null);
        }

        /// <summary>
        /// Carries login input to the worker. The password reaches cred, and with it the cache,
        /// only when savePassword is set.
        /// </summary>
        private class LoginReq
        {
            public string username;
            public string password;
            public bool savePassword;

            public LoginReq(string userName, string pwd, bool savePassword)
            {
                this.username = userName;
                this.password = pwd;
                this.savePassword = savePassword;
            }
        }

        /// <summary>
        /// Login reply. user is null on failure or exception; User then gives "" and UserID gives
        /// 0.
        /// </summary>
        public class LoginEventArgs : ResponseEventArgs
        {
            private WS_SoapLogin.UserInfo user;
            private bool succeed;

            public LoginEventArgs(WS_SoapLogin.UserInfo user, string status, bool succeed) : base(status)
            {
                this.user = user;
                this.succeed = succeed;
            }

            public LoginEventArgs(string status, bool succeed) : this(null, status, succeed) { }

            public string User
            {
                get
                {
                    if (user == null)
                        return "";
                    // Combines the name and the feedback value, for example "u1 (4.5)". The
                    // decimal is formatted with the current culture, so a comma may appear in
                    // place of the point.
                    return String.Format("{0} ({1})", user.Username, user.NumericFeedbacks);
                }
            }

            public int UserID
            {
                get
                {
                    if (user == null)
                        return 0;
                    return user.UserID;
                }
            }

            public bool Succeed
            {
                get
                {
                    return succeed;
                }
            }

        }

        public void SendLoginRequest(string userName, string pwd, bool savePassword, System.Windows.Forms.Control control, LoginResponseHandler callback)
        {
            // Login with typed credentials. It runs the first MT_SendLoginRequest overload, which
            // also creates or updates the cached Credentials for this username.
            LoginReq up = new LoginReq(userName, pwd, savePassword);
            RemoteRequest<LoginResponseHandler, LoginReq> request = new RemoteRequest<LoginResponseHandler, LoginReq>(control, callback, up);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendLoginRequest((RemoteRequest<LoginResponseHandler, LoginReq>)state); }, request);
        }

        // Used when a user was already logged
        public void SendLoginRequest(string userName, System.Windows.Forms.Control control, LoginResponseHandler callback)
        {
            // Only the username travels to the worker. The password is taken from the Credentials
            // cached for that name, so this path relies on a profile saved earlier.
            RemoteRequest<LoginResponseHandler, string> request = new RemoteRequest<LoginResponseHandler, string>(control, callback, userName);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendLoginRequest((RemoteRequest<LoginResponseHandler, string>)state); }, request);
        }

        /// <summary>
        /// Worker for the typed-credential login. Session fields and the cache change only on an ok
        /// status. On any other status the handler gets succeed false and the service's message.
        /// </summary>
        private void MT_SendLoginRequest(RemoteRequest<LoginResponseHandler, LoginReq> data)
        {
            LoginReq up = data.State;

            WS_SoapLogin.SoapUser suser = new WS_SoapLogin.SoapUser();
            WS_SoapLogin.WSUser wsPayload = null;
            try
            {

                // Contact the service to retrieve the user infos
                wsPayload = suser.login(up.username, up.password);
                bool succeded = (wsPayload.Status == okStatus);
                WS_SoapLogin.UserInfo userInfo = null;

                // If the login goes wrong, it is better not to save anything
                if (succeded)
                {
                    userInfo = wsPayload.Payload[0];
                    this.actualUser = wsPayload.Payload[0];
                    // The token, the current user and both hashes are set before cred is read, so
                    // IsLogged already reports a session while the cache read below runs.
                    this.authenticationKey = wsPayload.AuthToken;
                    this.receivedListOfVehiclesMD5 = wsPayload.VehicleListHash;
                    this.receivedBuddyListMD5 = wsPayload.BuddyListHash;

                    // Get data from cache
                    cred = (InternalEntities.Credentials)m_CacheMan.GetCriticalData(up.username, InternalEntities.Credentials.getType());

                    // On the first login of this username, a new profile is created with or
                    // without the password, following savePassword, and saved at once. An existing
                    // profile without a password gains one only when savePassword is now set. An
                    // existing saved password is kept even when savePassword is false.
                    if(cred == null)
                    {
                        if (data.State.savePassword)
                            cred = new InternalEntities.Credentials(up.username, data.State.password);
                        else
                            cred = new InternalEntities.Credentials(up.username);
                        m_CacheMan.MT_SaveCriticalData(cred, up.username);
                    }
                    else if (cred.Password == null && up.savePassword)
                    {
                        cred.Password = up.password;
                        m_CacheMan.MT_SaveCriticalData(cred, up.username);
                    }
                }
                // Same status rule as elsewhere: "ok" passes through unchanged, and any other
                // status is replaced by the service's Message.
                string statusString = (wsPayload.Status == okStatus) ? wsPayload.Status : wsPayload.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new LoginEventArgs(userInfo, statusString, succeded));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new LoginEventArgs(ResourceManager.Instance.GetString(RemoteResourceProvider.connErr), false));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new LoginEventArgs(ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr), false));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new LoginEventArgs(ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr), false));
            }
        }

        // Used when a user was already logged
        private void MT_SendLoginRequest(RemoteRequest<LoginResponseHandler, string> data)
        {
            // data.State is the username
            string username = data.State;
            // cred is replaced with the cached profile before the service is contacted, and it
            // keeps that value even when the login then fails.
            cred = (InternalEntities.Credentials)m_CacheMan.GetCriticalData(username, InternalEntities.Credentials.getType());

            WS_SoapLogin.SoapUser suser = new WS_SoapLogin.SoapUser();
            WS_SoapLogin.WSUser wsPayload = null;
            try
            {
                // Contact the service to retrieve the user infos
                wsPayload = suser.login(username, cred.Password);
                WS_SoapLogin.UserInfo userInfo = null;
                // On success only the session fields change. Unlike the other overload, nothing is
                // written back to the cache.
                bool succeded = (wsPayload.Status == okStatus);

                if (succeded)
                {
                    userInfo = wsPayload.Payload[0];
                    this.actualUser = wsPayload.Payload[0];
                    this.authenticationKey = wsPayload.AuthToken;
                    this.receivedListOfVehiclesMD5 = wsPayload.VehicleListHash;
                    this.receivedBuddyListMD5 = wsPayload.BuddyListHash;
                }

                string statusString = (wsPayload.Status == okStatus) ? wsPayload.Status : wsPayload.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new LoginEventArgs(userInfo, statusString, succeded));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new LoginEventArgs(ResourceManager.Instance.GetString(RemoteResourceProvider.connErr), false));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new LoginEventArgs(ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr), false));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new LoginEventArgs(ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr), false));
            }
        }

        /// <summary>
        /// Ends the session. The order matters: UpdateProfileInCacheIfNeeded needs cred, the
        /// changed flags and m_CacheMan, so it runs after the session fields are cleared but before
        /// the flags are reset and before m_CacheMan.Dispose. cred itself is left in place.
        /// </summary>
        internal void Logout()
        {
            authenticationKey = null;
            actualUser = null;
            booksTracer.Clear();
            favoritesTracer.Clear();

            UpdateProfileInCacheIfNeeded();

            this.isListOfVehiclesChanged = false;
            this.isBuddyListChanged = false;


            // At every logout, sets the static AnimationControl flag back to true, whatever theme
            // the user chose in cred.
            AnimationControl.USESTANDARDAPPLICATIONANIMATION = true; 

            m_CacheMan.Dispose();
        }

        public class InsertTravelResponseEventArgs : ResponseEventArgs
        {
            /// <summary>
            /// InsertedTripID is the trip ID returned by SaveTrip, or -1 when geocoding or the call
            /// failed.
            /// </summary>
            private int tripID;

            public InsertTravelResponseEventArgs(int tripID, string status)
                : base(status)
            {
                this.tripID = tripID;
            }

            public int InsertedTripID
            {
                get
                {
                    return tripID;
                }
            }

        }

        internal void SendInsertTravelRequest(System.Windows.Forms.Control requirer, InsertTravelResponseHandler callback, InsertTravelInfo iti)
        {
            // Saves a new trip described by InsertTravelInfo. Both ends are geocoded inside the
            // worker before the save.
            RemoteRequest<InsertTravelResponseHandler, InsertTravelInfo> request = new RemoteRequest<InsertTravelResponseHandler, InsertTravelInfo>(requirer, callback, iti);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendInsertTravelRequest((RemoteRequest<InsertTravelResponseHandler, InsertTravelInfo>)state); }, request);
        }

        private void MT_SendInsertTravelRequest(RemoteRequest<InsertTravelResponseHandler, InsertTravelInfo> data)
        {
            // Works in two phases with separate error handling. First, both ends are turned into
            // "lat,lng" strings. Then a FullTripInfo is built and sent with SaveTrip. Any failure
            // in the first phase reports to the handler and returns before a save is attempted.
            InsertTravelInfo sri = data.State;
            string pla, pla1;
            try
            {
                // Coordinates already set on the InsertTravelInfo are used as they are. Otherwise
                // the departure text is geocoded synchronously on this pool thread, which may open
                // the alternatives dialog.
                if (sri.AreDepLatLongDefined == true)
                {
                    pla = sri.getDepLatLongString();
                }
                else
                {
                    pla = Welcome.rrp.ST_CheckAddress(sri.getDepartureInFormat());
                    if (pla != null)
                    {
                        // The geocoder answers "lat,lng". Parsing with the invariant culture keeps
                        // '.' as the decimal mark whatever the device locale, so "12.5,-3.25"
                        // gives 12.5 and -3.25. Storing them makes getDepLatLongString return the
                        // resolved point when the stage is filled below.
                        String[] latLong = pla.Split(',');
                        sri.setDepLatLong(Convert.ToDouble(latLong[0], CultureInfo.InvariantCulture), Convert.ToDouble(latLong[1], CultureInfo.InvariantCulture));
                    }
                }
                if (sri.AreDesLatLongDefined == true)
                {
                    pla1 = sri.getDesLatLongString();
                }
                else
                {
                    // Same resolution for the destination; the result is stored into the
                    // destination coordinates.
                    pla1 = Welcome.rrp.ST_CheckAddress(sri.getDestinationInFormat());
                    if (pla1 != null)
                    {
                        String[] latLong = pla1.Split(',');
                        sri.setDesLatLong(Convert.ToDouble(latLong[0], CultureInfo.InvariantCulture), Convert.ToDouble(latLong[1], CultureInfo.InvariantCulture));
                    }
                }
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new InsertTravelResponseEventArgs(-1, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
                return;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                {
                    // A SOAP fault whose message text contains the GeoCodingException type name is
                    // reported as geocodeErr. Any other fault is reported as serverErr.
                    if (e.Message.Contains("GeoRef.Exceptions.GeoCodingException"))
                        data.Control.Invoke(data.ResponseHandler, new InsertTravelResponseEventArgs(-1, ResourceManager.Instance.GetString(RemoteResourceProvider.geocodeErr)));
                    else
                        data.Control.Invoke(data.ResponseHandler, new InsertTravelResponseEventArgs(-1, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
                return;
            }

            // If either place resolved to null, no trip is saved and the handler is told that the
            // address was not found.
            if (pla1 == null || pla == null)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new InsertTravelResponseEventArgs(-1, ResourceManager.Instance.GetString(RemoteResourceProvider.geocodeErr)));
            }
            else
            {
                // Second phase, reached only when both ends resolved to non-null strings.
                WS_SoapTrip.SoapTrip strip = new WS_SoapTrip.SoapTrip();
                WS_SoapTrip.WSInt wsresult = null;
                try
                {
                    // Prepare the object
                    WS_SoapTrip.FullTripInfo fti = new WS_SoapTrip.FullTripInfo();
                    // composed of one stage
                    fti.Stages = new WS_SoapTrip.StageInfo[1];
                    // with a vehicle of this kind
                    fti.Stages[0] = new WS_SoapTrip.StageInfo();
                    fti.Stages[0].Origin = new WS_SoapTrip.PlaceInfo();
                    // Coordinates are read back from the InsertTravelInfo rather than from the
                    // local strings. This works in both branches above, because geocoded values
                    // were stored on it.
                    fti.Stages[0].Origin.Coords = sri.getDepLatLongString();
                    fti.Stages[0].Destination = new WS_SoapTrip.PlaceInfo();
                    fti.Stages[0].Destination.Coords = sri.getDesLatLongString();
                    
                    
                    fti.Stages[0].Vehicle = new WS_SoapTrip.VehicleInfo();
                    // The local vehicle value is cast to the service's VehicleTypes, so the
                    // mapping depends on the numeric values lining up.
                    fti.Stages[0].Vehicle.VehicleClass = (WS_SoapTrip.VehicleTypes)sri.Veichle;
                    fti.Stages[0].Vehicle.Id = sri.VehicleID;
                    // available seats
                    fti.FreeSeats = new Nullable<byte>(sri.FreeSeats);
                    // whether smokers are accepted
                    fti.AcceptSmoker = new Nullable<bool>(sri.Smoker);
                    // departure date
                    fti.DepartureDate = new Nullable<DateTime>(sri.DepartureTime);
                    // reservations are accepted until the departure date
                    fti.ReservationExpirationDate = fti.DepartureDate;
                    // notes
                    fti.Notes = sri.Comment;
                    // not frequent
                    fti.IsFrequent = new Nullable<bool>(false); 
                    // not accomplished yet
                    fti.Accomplished = false;
                    // draft or final
                    fti.Draft = sri.Draft;
                    // full names of departure and destination
                    fti.Arrival = sri.getDestinationInFormat();
                    fti.Departure = sri.getDepartureInFormat();

                    // A missing MaxDeviation becomes a radius of 0. A given value is passed
                    // unchanged, so 2.5 stays 2.5.
                    fti.DeviationRadius = !( sri.MaxDeviation.HasValue ) ? new Nullable<float>(0.0f) : sri.MaxDeviation;
                    fti.EstimatedBudget = sri.EstimatedBudget;
                    fti.EstimatedTime = sri.EstimatedTime;
                    fti.RequireLicensed = new Nullable<bool>(sri.LicenseRequired);
                    // The ID sent is -1. The reply's Payload carries the ID that the handler
                    // receives as InsertedTripID.
                    fti.ID = -1;
                    wsresult = strip.SaveTrip(this.authenticationKey, fti);
                    string statusString = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new InsertTravelResponseEventArgs(wsresult.Payload, statusString));
                }
                catch (System.Net.WebException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new InsertTravelResponseEventArgs(-1, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
                }
                catch (System.InvalidOperationException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new InsertTravelResponseEventArgs(-1, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
                catch (System.Web.Services.Protocols.SoapException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new InsertTravelResponseEventArgs(-1, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
            }
        }

        /// <summary>
        /// Page size for all trip lists. Each list call asks for one trip more than this, so the UI
        /// can tell that a further page exists. lastSearchedCriteria and latestIndexReturned hold
        /// the search that Next continues.
        /// </summary>
        private int maxNumberOfResult;
        private TripLOAMobile.InternalEntities.SearchCriteria lastSearchedCriteria;
        /// <summary>
        /// Start index of the next TripSearch made by Next. SendSearchRequest resets it to 0 and
        /// then sets it to the last index of its reply; Next advances it by the reply length minus
        /// one.
        /// </summary>
        private int latestIndexReturned;

        public class TripListResponseEventArgs : ResponseEventArgs
        {
            /// <summary>
            /// Results is null on errors. For searches and Next it is also null when the status is
            /// not ok.
            /// </summary>
            private WS_SoapTrip.TripInfo[] results;

            public TripListResponseEventArgs(WS_SoapTrip.TripInfo[] results, string status)
                : base(status)
            {
                this.results = results;
            }

            public WS_SoapTrip.TripInfo[] Results
            {
                get
                {
                    return results;
                }
            }
        }

        internal void SendSearchRequest(System.Windows.Forms.Control requirer, TripListResponseHandler callback, InternalEntities.SearchCriteria criteria)
        {
            // Runs a new trip search, replacing the criteria and cursor that Next continues from.
            RemoteRequest<TripListResponseHandler, InternalEntities.SearchCriteria> request = new RemoteRequest<TripListResponseHandler, InternalEntities.SearchCriteria>(requirer, callback, criteria);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendSearchRequest((RemoteRequest<TripListResponseHandler, InternalEntities.SearchCriteria>)state); }, request);
        }

        private void MT_SendSearchRequest(RemoteRequest<TripListResponseHandler, InternalEntities.SearchCriteria> data)
        {
            InternalEntities.SearchCriteria sc = data.State;
            // Stored before geocoding. It is the same object that setDepLatLong and setDesLatLong
            // fill below, so Next later reads the resolved coordinates from it.
            this.lastSearchedCriteria = sc;
            string pla, pla1;
            try
            {
                // Resolution works as in trip insertion: given coordinates are kept, and address
                // text is geocoded synchronously and stored back on the criteria.
                if (sc.AreDepLatLongDefined == true)
                {
                    pla = sc.getDepLatLongString();
                }
                else
                {
                    pla = Welcome.rrp.ST_CheckAddress(sc.getDepartureInFormat());
                    if (pla != null)
                    {
                        String[] latLong = pla.Split(',');
                        sc.setDepLatLong(Convert.ToDouble(latLong[0], CultureInfo.InvariantCulture), Convert.ToDouble(latLong[1], CultureInfo.InvariantCulture));
                    }
                }
                if (sc.AreDesLatLongDefined == true)
                {
                    pla1 = sc.getDesLatLongString();
                }
                else
                {
                    pla1 = Welcome.rrp.ST_CheckAddress(sc.getDestinationInFormat());
                    if (pla1 != null)
                    {
                        String[] latLong = pla1.Split(',');
                        sc.setDesLatLong(Convert.ToDouble(latLong[0], CultureInfo.InvariantCulture), Convert.ToDouble(latLong[1], CultureInfo.InvariantCulture));
                    }
                }           
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
                return;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                {
                    if ( e.Message.Contains("GeoRef.Exceptions.GeoCodingException") )
                        data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.geocodeErr)));
                    else
                        data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
                return;
            }
            // When either end could not be resolved, no search is sent and the handler is told
            // that the address was not found.
            if (pla == null || pla1 == null)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.geocodeErr)));
            }
            else
            {
                // The cursor is reset before the call, so a failed new search does not keep the
                // previous search's position.
                this.latestIndexReturned = 0;
                WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
                WS_SoapTrip.WSTrip wsresult = null;
                try
                {
                    // retrieve just this amount of travels
                    wsresult = stp.TripSearch(this.authenticationKey, pla, pla1, sc.FromTime, sc.ToTime, 0, this.maxNumberOfResult + 1);
                    // With a page size of 5, six trips are asked for from index 0. If six come
                    // back the cursor becomes 5, the index of the extra trip; if three come back
                    // it becomes 2.
                    if (wsresult.Status == RemoteResourceProvider.okStatus)
                        this.latestIndexReturned = wsresult.Payload.Length - 1;
                    string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                    // The payload is forwarded only on an ok status. Otherwise the handler
                    // receives null results together with the service message.
                    if (data.Control != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs((wsresult.Status == okStatus) ? wsresult.Payload : null, status));
                }
                catch (System.Net.WebException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
                }
                catch (System.InvalidOperationException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
                catch (System.Web.Services.Protocols.SoapException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
            }
        }

        internal void Next(System.Windows.Forms.Control requirer, TripListResponseHandler callback)
        {
            // Fetches the next page of the search started by SendSearchRequest, reusing its stored
            // criteria and cursor, so a completed search must come first.
            RemoteRequest<TripListResponseHandler, object> request = new RemoteRequest<TripListResponseHandler, object>(requirer, callback, null);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_Next((RemoteRequest<TripListResponseHandler, object>)state); }, request);
        }

        private void MT_Next(RemoteRequest<TripListResponseHandler, System.Object> data)
        {
            // Uses the stored coordinate strings, not the address text, so no geocoding or dialog
            // happens here.
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
            try
            {
                // retrieve just this amount of travels
                WS_SoapTrip.WSTrip wsresult = stp.TripSearch(this.authenticationKey, this.lastSearchedCriteria.getDepLatLongString(), this.lastSearchedCriteria.getDesLatLongString(), this.lastSearchedCriteria.FromTime, this.lastSearchedCriteria.ToTime, this.latestIndexReturned, this.maxNumberOfResult + 1 );

                TripListResponseEventArgs trea;

                if (wsresult.Status == RemoteResourceProvider.okStatus)
                {
                    // Like the first search, a page and the first trip of the next one are asked
                    // for, and the cursor stops on that trip: after 6 trips from index 5 it is 10.
                    this.latestIndexReturned += (wsresult.Payload.Length-1);
                    trea = new TripListResponseEventArgs(wsresult.Payload, wsresult.Status);
                }
                else
                    trea = new TripListResponseEventArgs(null, wsresult.Message);

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, trea);
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }
                

        public class DetailsResponseEventArgs : ResponseEventArgs
        {
            /// <summary>
            /// Details is null on errors and when the status is not ok.
            /// </summary>
            private WS_SoapTrip.FullTripInfo details;

            public DetailsResponseEventArgs(WS_SoapTrip.FullTripInfo details, string status)
                : base(status)
            {
                this.details = details;
            }

            public WS_SoapTrip.FullTripInfo Details
            {
                get
                {
                    return details;
                }
            }
        }

        internal void GetDetails(System.Windows.Forms.Control requirer, DetailsResponseHandler callback, int id)
        {
            // Loads the full record of one trip, identified by its ID.
            RemoteRequest<DetailsResponseHandler, int> request = new RemoteRequest<DetailsResponseHandler, int>(requirer, callback, id);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_GetDetails((RemoteRequest<DetailsResponseHandler, int>)state); }, request);
        }

        private void MT_GetDetails(RemoteRequest<DetailsResponseHandler, int> data)
        {
            int id = data.State;
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
            try
            {
                // Only the first element of the payload is passed on, and only on an ok status.
                WS_SoapTrip.WSFullTrip wsresult = stp.GetTripDetails(this.authenticationKey, id);
                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new DetailsResponseEventArgs((wsresult.Status == okStatus) ? wsresult.Payload[0] : null, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new DetailsResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new DetailsResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new DetailsResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }


        public class GeoCodeResponseEventArgs : ResponseEventArgs
        {
            /// <summary>
            /// The content depends on the caller: a place description from reverse geocoding, or a
            /// "lat,lng" string from CheckAddress. It is "" on failure.
            /// </summary>
            private string address;

            public GeoCodeResponseEventArgs(string address, string status) : base(status)
            {
                this.address = address;
            }

            public string Address
            {
                get
                {
                    return this.address;
                }
            }
        }

        public void SendReverseGeoCodingRequest(System.Windows.Forms.Control requirer, GeoCodeResponseHandler callback, WS_GeoRef.GeoPoint point)
        {
            // Turns a GeoPoint into an address text through the service's reverseGeoCoding.
            RemoteRequest<GeoCodeResponseHandler, WS_GeoRef.GeoPoint> request = new RemoteRequest<GeoCodeResponseHandler, WS_GeoRef.GeoPoint>(requirer, callback, point);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendReverseGeoCodingRequest((RemoteRequest<GeoCodeResponseHandler, WS_GeoRef.GeoPoint>)state); }, request);
        }

        private void MT_SendReverseGeoCodingRequest(RemoteRequest<GeoCodeResponseHandler, WS_GeoRef.GeoPoint> data)
        {
            WS_GeoRef.GeoPoint p = data.State;
            WS_GeoRef.SoapGeoRef sref = new WS_GeoRef.SoapGeoRef();
            WS_GeoRef.WSGeoLoc wsPayload = null;

            try
            {
                // The point's Lat and Lng are sent as they are; no token is needed for this
                // service.
                wsPayload = sref.reverseGeoCoding(p.Lat, p.Lng);
                string statusString = (wsPayload.Status == okStatus) ? wsPayload.Status : wsPayload.Message;

                // A refused request may come without places, so its address is empty.
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs((wsPayload.Status == okStatus) ? wsPayload.Payload[0].Address : "", statusString));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs("", ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs("", ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs("", ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        
        public void CheckAddress(System.Windows.Forms.Control requirer, GeoCodeResponseHandler callback, string address)
        {
            // Asynchronous counterpart of ST_CheckAddress. The handler receives a "lat,lng" string
            // with okStatus, or "" with a message on failure. String and string are the same type,
            // so the two spellings here match.
            RemoteRequest<GeoCodeResponseHandler, string> request = new RemoteRequest<GeoCodeResponseHandler, String>(requirer, callback, address);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_CheckAddress((RemoteRequest<GeoCodeResponseHandler, string>)state); }, request);
        }

        private void MT_CheckAddress(RemoteRequest<GeoCodeResponseHandler, String> data)
        {
            String address = data.State;
            WS_GeoRef.SoapGeoRef sref = new WS_GeoRef.SoapGeoRef();            
            try
            {
           
                // Text already in lat/long form is echoed back with no service call. Otherwise the
                // string extension methods split it into state, city and street, and country is
                // sent as "".
                if (!address.isLatLong())
                {
                    String state = address.getState();
                    String city = address.getCity();
                    String country = "";
                    String street = address.getStreet();                      
                   
                    WS_GeoRef.WSGeoLoc wsPayload = null;
                    wsPayload = sref.geoCoding(state, city, country, street);
                    if (wsPayload.Status == RemoteResourceProvider.okStatus)
                    {
                        WS_GeoRef.GeoLoc[] geo = wsPayload.Payload;
                        
                        // With several matches the user chooses through a modal
                        // DisplayAlternativeAddresses form. The form is registered in
                        // Welcome.formBuffer and shown from this pool thread, and the handler then
                        // receives its LatLongSelected value.
                        if (geo.Length > 1)
                        {
                            DisplayAlternativeAddresses dal = new DisplayAlternativeAddresses(geo);
                            Welcome.formBuffer.Add(dal, "DisplayAlternativeAddresses");
                            dal.ShowDialog();
                            dal.Dispose();
                            if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                            {                                
                                data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs(dal.LatLongSelected, RemoteResourceProvider.okStatus));
                            }
                        }
                        else if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        {
                            // A single match is formatted as "lat,lng" with the invariant culture,
                            // so latitude 12.5 and longitude -3.25 give "12.5,-3.25".
                            data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs(geo[0].Lat.ToString(CultureInfo.InvariantCulture)+","+geo[0].Lng.ToString(CultureInfo.InvariantCulture), RemoteResourceProvider.okStatus));
                        }
                    }
                    else
                    {
                        if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        {
                            // A non-ok reply gives "" with the service's message. Success paths
                            // here pass the raw okStatus, while only exception paths use localized
                            // text.
                            data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs("", wsPayload.Message));
                        }
                    }
                }
                else
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs(address, RemoteResourceProvider.okStatus));
                }
                
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs("", ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs("", ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new GeoCodeResponseEventArgs("", ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        /// <summary>
        /// Synchronous geocoding that runs on the calling worker thread. It returns "lat,lng", or
        /// the input itself when it is already in lat/long form. It returns null when the service
        /// status is not ok. WebException and SoapException propagate to the caller, which maps
        /// them to connErr, geocodeErr or serverErr.
        /// </summary>
        private string ST_CheckAddress(string address)
        {
            // The exception handling lives in the calling worker, which maps each exception to
            // connErr, geocodeErr or serverErr as the summary says.
            WS_GeoRef.SoapGeoRef sref = new WS_GeoRef.SoapGeoRef();
            if (!address.isLatLong())
            {
                String state = address.getState();
                String city = address.getCity();
                String country = "";
                String street = address.getStreet();
                
                WS_GeoRef.WSGeoLoc wsPayload = null;
                wsPayload = sref.geoCoding(state, city, country, street);
                if (wsPayload.Status == RemoteResourceProvider.okStatus)
                {
                    WS_GeoRef.GeoLoc[] geo = wsPayload.Payload;
                    // With several matches the pool thread blocks until the user closes the
                    // alternatives form, and its LatLongSelected is returned. With one match the
                    // first result is formatted as in MT_CheckAddress.
                    if (geo.Length > 1)
                    {
                        DisplayAlternativeAddresses dal = new DisplayAlternativeAddresses(geo);
                        Welcome.formBuffer.Add(dal, "DisplayAlternativeAddresses");
                        dal.ShowDialog();
                        dal.Dispose();
                        return dal.LatLongSelected;
                    }
                    else
                        return geo[0].Lat.ToString(CultureInfo.InvariantCulture) + "," + geo[0].Lng.ToString(CultureInfo.InvariantCulture);
                }
                else
                {                    
                    return null;
                }
            }
            else
            {
                return address;
            }

        }

        internal void SendBookingTravelRequest(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, ReservationRequest rr)
        {
            // Books seats on a trip described by a ReservationRequest. Missing coordinates are
            // resolved in the worker before the reservation is sent.
            RemoteRequest<BooleanResponseHandler, ReservationRequest> request = new RemoteRequest<BooleanResponseHandler, ReservationRequest>(requirer, callback, rr);
            ThreadPool.QueueUserWorkItem( ( state ) => { this.MT_SendBookingTravelRequest((RemoteRequest<BooleanResponseHandler, ReservationRequest>)state); }, request);
        }

        private void MT_SendBookingTravelRequest(RemoteRequest<BooleanResponseHandler, ReservationRequest> data)
        {
            ReservationRequest rr = data.State;
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();                     
            try
            {
                // Coordinates already set on the request are kept. A null field is filled by
                // synchronous geocoding of the matching address text, which may show the
                // alternatives dialog.
                if (rr.FromCoords == null)
                {
                    rr.FromCoords = Welcome.rrp.ST_CheckAddress(rr.Departure);
                }
                if (rr.ToCoords == null)
                {
                    rr.ToCoords = Welcome.rrp.ST_CheckAddress(rr.Arrival);
                }
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
                return;
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                return;
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                return;
            }
            // Second phase, reached only when geocoding raised none of the caught exceptions.
            WS_SoapTrip.WSBool wsresult = null;
            try
            {                
                // Sends the trip ID, both coordinate strings, the seat count, the tolerance and
                // the notes as carried by the request object.
                wsresult = stp.RequestReservation(this.authenticationKey, rr.TravelID, rr.FromCoords, rr.ToCoords, rr.NSeats, rr.Tolerance, rr.Notes);
                // Only a successful booking is remembered, so IsBooked can answer true without a
                // round trip. A trip ID already present is set again.
                if (wsresult.Payload )
                    this.booksTracer[rr.TravelID] = true;
                string statusString = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, statusString) );
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }
        
        internal void GetAllMyBookings(System.Windows.Forms.Control requirer, TripListResponseHandler callback, int numberOfRequest)
        {
            // numberOfRequest is a zero-based page number, which the worker turns into a start
            // index.
            RemoteRequest<TripListResponseHandler, int> request = new RemoteRequest<TripListResponseHandler, int>(requirer, callback, numberOfRequest);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_GetAllMyBookings((RemoteRequest<TripListResponseHandler, int>)state); }, request);
        }

        private void MT_GetAllMyBookings(RemoteRequest<TripListResponseHandler, int> data)
        {
            int numberOfRequest = data.State;
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
            WS_SoapTrip.WSTrip wsresult = null;
            try
            {
                // Page window for bookings, five per page (maxNumberOfResult): from the first trip
                // of the page, the page and the first trip of the next one, which tells that there
                // is more. numberOfRequest 0 asks for 6 trips from index 0, and 1 for 6 from 5.
                wsresult = stp.BookedTrips(this.authenticationKey, numberOfRequest * this.maxNumberOfResult, this.maxNumberOfResult + 1);
                // Unlike the search, the payload is forwarded whatever the status; on a non-ok
                // reply the handler gets the service message with it.
                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }
        
        internal void SendCancelBookingRequest(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, int travelId)
        {
            // Cancels the booking of a trip. On a true reply its marker in booksTracer is removed,
            // so IsBooked asks the service again.
            RemoteRequest<BooleanResponseHandler, int> request = new RemoteRequest<BooleanResponseHandler, int>(requirer, callback, travelId);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendCancelBookingRequest((RemoteRequest<BooleanResponseHandler, int>)state); }, request);
        }

        private void MT_SendCancelBookingRequest(RemoteRequest<BooleanResponseHandler, int> data)
        {
            int id = data.State;
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
            WS_SoapTrip.WSBool wsresult = null;
            try
            {                
                wsresult = stp.CancelTrip(this.authenticationKey, id);
                if (wsresult.Payload)
                    this.booksTracer.Remove(id);

                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }
                     
        internal void IsBooked(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, int travelId)
        {
            // Answers whether the user booked a trip, first from booksTracer and otherwise from
            // the service.
            RemoteRequest<BooleanResponseHandler, int> request = new RemoteRequest<BooleanResponseHandler, int>(requirer, callback, travelId);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_IsBooked((RemoteRequest<BooleanResponseHandler, int>)state); }, request);
        }

        private void MT_IsBooked(RemoteRequest<BooleanResponseHandler, int> data)
        {
            int id = data.State;

            WS_SoapTrip.WSBool wsresult = null;

            // A hit answers true with okStatus, without a network call. A miss asks the service,
            // and a positive answer from it is not added to booksTracer.
            if ( this.booksTracer.ContainsKey( id ) )
            {
                if (data.Control != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs( true, RemoteResourceProvider.okStatus ) );
            }
            else
            {
                WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
                try
                {
                    wsresult = stp.IsBooked(this.authenticationKey, id);
                    string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, status));
                }
                catch (System.Net.WebException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
                }
                catch (System.InvalidOperationException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
                catch (System.Web.Services.Protocols.SoapException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
            }
        }

        internal void IsFavorite(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, int travelId)
        {
            // Favourites counterpart of IsBooked, using favoritesTracer and the service's
            // IsInFavorites.
            RemoteRequest<BooleanResponseHandler, int> request = new RemoteRequest<BooleanResponseHandler, int>(requirer, callback, travelId);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_IsFavorite((RemoteRequest<BooleanResponseHandler, int>)state); }, request);
        }

        private void MT_IsFavorite(RemoteRequest<BooleanResponseHandler, int> data)
        {
            int id = data.State;

            WS_SoapTrip.WSBool wsresult = null;

            // A hit answers true at once. A miss asks IsInFavorites and does not record the
            // answer.
            if (this.favoritesTracer.ContainsKey(id))
            {
                if (data.Control != null)
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(true, RemoteResourceProvider.okStatus));
            }
            else
            {
                WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
                try
                {
                    wsresult = stp.IsInFavorites(this.authenticationKey, id);
                    string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, status));
                }
                catch (System.Net.WebException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
                }
                catch (System.InvalidOperationException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
                catch (System.Web.Services.Protocols.SoapException)
                {
                    if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                        data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
                }
            }
        }


        internal void SendAddToFavoritesRequest(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, int travelId)
        {
            // Adds a trip to favourites. The local marker is set only when the service returns
            // true.
            RemoteRequest<BooleanResponseHandler, int> request = new RemoteRequest<BooleanResponseHandler, int>(requirer, callback, travelId);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendAddToFavoritesRequest((RemoteRequest<BooleanResponseHandler, int>)state); }, request);
        }
  
        private void MT_SendAddToFavoritesRequest(RemoteRequest<BooleanResponseHandler, int> data)
        {
            int id = data.State;
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
            try
            {
                WS_SoapTrip.WSBool wsresult = stp.AddTripToFavorites(this.authenticationKey, id);
                // The trip is recorded as a favourite only on a confirmed add. A duplicate ID is
                // set again.
                if (wsresult.Payload)
                    this.favoritesTracer[id] = true;
                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }
     
        internal void SendRemoveFromFavoritesRequest(System.Windows.Forms.Control requirer, BooleanResponseHandler callback, int travelId)
        {
            // Removes a trip from favourites. A true reply removes the marker, so the next
            // IsFavorite asks the service.
            RemoteRequest<BooleanResponseHandler, int> request = new RemoteRequest<BooleanResponseHandler, int>(requirer, callback, travelId);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_SendRemoveFromFavoritesRequest((RemoteRequest<BooleanResponseHandler, int>)state); }, request);
        }

        private void MT_SendRemoveFromFavoritesRequest(RemoteRequest<BooleanResponseHandler, int> data)
        {
            int id = data.State;
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
            try
            {                
                WS_SoapTrip.WSBool wsresult = stp.RemoveTripFromFavorites(this.authenticationKey, id);
                // Removing an ID that is not in favoritesTracer does nothing; Dictionary.Remove
                // then simply returns false.
                if (wsresult.Payload)
                    this.favoritesTracer.Remove( id );
                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new BooleanResponseEventArgs(false, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        internal void GetAllMyOfferedTravel(System.Windows.Forms.Control requirer, TripListResponseHandler callback, int numberOfRequest)
        {
            // Requests one page of the trips the user offers; numberOfRequest is the zero-based
            // page number.
            RemoteRequest<TripListResponseHandler, int> request = new RemoteRequest<TripListResponseHandler, int>(requirer, callback, numberOfRequest);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_GetAllMyOfferedTravel((RemoteRequest<TripListResponseHandler, int>)state); }, request);
        }

        private void MT_GetAllMyOfferedTravel(RemoteRequest<TripListResponseHandler, int> data)
        {
            int numberOfRequest = data.State;
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
            try
            {
                // Same page window as the bookings list.
                WS_SoapTrip.WSTrip wsresult = stp.OfferedTrips(this.authenticationKey, numberOfRequest * this.maxNumberOfResult, this.maxNumberOfResult + 1);
                // As with bookings, the payload goes to the handler with the status, whether or
                // not that status is ok.
                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }
        
        internal void GetAllMyFavoritesTravel(System.Windows.Forms.Control requirer, TripListResponseHandler callback, int numberOfRequest)
        {
            // Requests one page of favourite trips, with the same paging as bookings and offered
            // trips.
            RemoteRequest<TripListResponseHandler, int> request = new RemoteRequest<TripListResponseHandler, int>(requirer, callback, numberOfRequest);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_GetAllMyFavoritesTravel((RemoteRequest<TripListResponseHandler, int>)state); }, request);
        }

        private void MT_GetAllMyFavoritesTravel(RemoteRequest<TripListResponseHandler, int> data)
        {
            int numberOfRequest = data.State;
            WS_SoapTrip.SoapTrip stp = new WS_SoapTrip.SoapTrip();
            try
            {
                // Same page window as the bookings and offered lists.
                WS_SoapTrip.WSTrip wsresult = stp.FavoritesTrips(this.authenticationKey, numberOfRequest * this.maxNumberOfResult, this.maxNumberOfResult + 1);
                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
           }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new TripListResponseEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }

        public class NotificationListResposeEventArgs : ResponseEventArgs
        {
            /// <summary>
            /// Results is null when an exception was caught; otherwise it is the service payload as
            /// given.
            /// </summary>
            private WS_SoapLogin.Notification[] results;

            public NotificationListResposeEventArgs(WS_SoapLogin.Notification[] results, string status)
                : base(status)
            {
                this.results = results;
            }

            public WS_SoapLogin.Notification[] Results
            {
                get
                {
                    return results;
                }
            }
        }

        public void GetNotificationList(System.Windows.Forms.Control requirer, NotificationListResposeHandler callback, int numberOfRequest)
        {
            RemoteRequest<NotificationListResposeHandler, int> request = new RemoteRequest<NotificationListResposeHandler, int>(requirer, callback, numberOfRequest);
            ThreadPool.QueueUserWorkItem((state) => { this.MT_GetNotificationList((RemoteRequest<NotificationListResposeHandler, int>)state); }, request);
        }

        /// <summary>
        /// The number of the request is not sent; the service returns the whole notification list
        /// in one call.
        /// </summary>
        private void MT_GetNotificationList(RemoteRequest<NotificationListResposeHandler, int> data)
        {
            WS_SoapLogin.SoapUser suser = new WS_SoapLogin.SoapUser();
            try
            {
                // Only the token is sent. The whole payload goes to the handler with the status,
                // and WebException, InvalidOperationException and SoapException map to connErr or
                // serverErr as in the other workers.
                WS_SoapLogin.WSNotification wsresult = suser.GetUserNotificationsList(this.authenticationKey);
                string status = (wsresult.Status == okStatus) ? wsresult.Status : wsresult.Message;

                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new NotificationListResposeEventArgs(wsresult.Payload, status));
            }
            catch (System.Net.WebException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new NotificationListResposeEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.connErr)));
            }
            catch (System.InvalidOperationException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new NotificationListResposeEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                if (data.Control != null && data.ResponseHandler != null && !(data.Control.IsDisposed))
                    data.Control.Invoke(data.ResponseHandler, new NotificationListResposeEventArgs(null, ResourceManager.Instance.GetString(RemoteResourceProvider.serverErr)));
            }
        }
    }
}
