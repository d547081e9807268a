// The operations of the TripLOA services stand-in, named as the proxies call them. Each works on
// the in-memory state; a bad token or a refused request answers a status other than "ok" with a
// message for the user. Lists read start as an index and max as a count.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Login = TripLOAMobile.WS_SoapLogin;
using TripWS = TripLOAMobile.WS_SoapTrip;
using MessageWS = TripLOAMobile.WS_SoapMessage;
using GeoWS = TripLOAMobile.WS_GeoRef;

namespace GeoRef.Exceptions
{
    public class GeoCodingException : Exception
    {
        public GeoCodingException(string message) : base(message) { }
    }
}

namespace TripLOAServer
{
    public class Services
    {
        /// <summary>Trips start and end within this distance of the searched points.</summary>
        const double nearKm = 10;

        readonly Seed seed;
        readonly Dictionary<string, User> sessions = new Dictionary<string, User>();

        public Services(Seed seed)
        {
            this.seed = seed;
        }

        #region SoapUser

        public Login.WSUser login(string username, string password)
        {
            lock (seed)
            {
                User user = seed.Users.FirstOrDefault(u => u.Name == username && u.Password == password);
                if (user == null)
                    return Refuse<Login.WSUser>("Wrong user name or password");
                string token = Guid.NewGuid().ToString("N");
                sessions[token] = user;
                return Ok(new Login.WSUser { Payload = new[] { LoginUser(user) }, AuthToken = token,
                    VehicleListHash = Hash(Vehicles(user)), BuddyListHash = Hash(Buddies(user)) });
            }
        }

        public Login.WSUserProfile getProfile(string authToken, int userID)
        {
            lock (seed)
            {
                User caller = Caller(authToken), user = seed.Users.FirstOrDefault(u => u.Id == userID);
                if (caller == null || user == null)
                    return Refuse<Login.WSUserProfile>(caller == null ? Denied : "No such user");
                Login.Feedback[] feedbacks = user.Feedbacks.Select(f => new Login.Feedback {
                    feedbackType = f.Positive, tripID = f.Trip, receiverID = user.Id, receiverNickname = user.Name,
                    senderID = f.From, senderNickname = seed.Users.First(u => u.Id == f.From).Name,
                    generalVote = f.Vote, punctualityVote = f.Vote, reliabilityVote = f.Vote, courtesyVote = f.Vote,
                    commentLeft = f.Comment, departureDate = TripOf(f.Trip).Departure,
                    originCity = PlaceOf(TripOf(f.Trip).From).City, destinationCity = PlaceOf(TripOf(f.Trip).To).City }).ToArray();
                return Ok(new Login.WSUserProfile { Payload = new[] { new Login.ProfileInfo {
                    Id = user.Id, Username = user.Name, Name = user.FirstName, Surname = user.Surname, City = user.City,
                    Email = user.Email, Age = user.Age, Interests = user.Interests.ToArray(), Feedbacks = feedbacks } } });
            }
        }

        public Login.WSUserVehicle GetUserVehicleList(string authToken)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null)
                    return Refuse<Login.WSUserVehicle>(Denied);
                return Ok(new Login.WSUserVehicle { Payload = Vehicles(caller), Hash = Hash(Vehicles(caller)) });
            }
        }

        public Login.WSUser GetBuddyList(string authToken)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null)
                    return Refuse<Login.WSUser>(Denied);
                return Ok(new Login.WSUser { Payload = Buddies(caller), BuddyListHash = Hash(Buddies(caller)) });
            }
        }

        public Login.WSNotification GetUserNotificationsList(string authToken)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null)
                    return Refuse<Login.WSNotification>(Denied);
                return Ok(new Login.WSNotification { Payload = seed.Notifications.Where(n => n.User == caller.Id)
                    .Select(n => new Login.Notification { Fields = new[] { new object[] { "Title", n.Title }, new object[] { "Text", n.Text } } }).ToArray() });
            }
        }

        #endregion

        #region SoapTrip

        public TripWS.WSTrip TripSearch(string authToken, string from, string to, DateTime fromDate, DateTime toDate, int start, int max)
        {
            lock (seed)
            {
                if (Caller(authToken) == null)
                    return Refuse<TripWS.WSTrip>(Denied);
                double[] a = Coords(from), b = Coords(to);
                return Page(seed.Trips.Where(t => !t.Draft && t.Departure >= fromDate && t.Departure <= toDate
                    && Km(PlaceOf(t.From), a) <= nearKm && Km(PlaceOf(t.To), b) <= nearKm), start, max);
            }
        }

        public TripWS.WSFullTrip GetTripDetails(string authToken, int tripID)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                Trip trip = seed.Trips.FirstOrDefault(t => t.Id == tripID);
                if (caller == null || trip == null)
                    return Refuse<TripWS.WSFullTrip>(caller == null ? Denied : "No such trip");
                Place from = PlaceOf(trip.From), to = PlaceOf(trip.To);
                Vehicle vehicle = VehicleOf(trip);
                TripWS.FullTripInfo details = new TripWS.FullTripInfo {
                    ID = trip.Id, Owner = TripUser(UserOf(trip.Owner)), Departure = Typed(from), Arrival = Typed(to),
                    DepartureDate = trip.Departure, ReservationExpirationDate = trip.Departure, EstimatedBudget = trip.Budget,
                    AcceptSmoker = trip.Smoker, RequireLicensed = trip.Licensed, Draft = trip.Draft, Notes = trip.Notes,
                    FreeSeats = (byte)(vehicle.Seats - BusySeats(trip)),
                    ReservatedUsers = trip.Bookings.Select(r => TripUser(UserOf(r.User))).ToArray(),
                    IsBooked = trip.Bookings.Any(r => r.User == caller.Id), IsInFavorites = caller.Favorites.Contains(trip.Id),
                    IsOffered = trip.Owner == caller.Id,
                    Stages = new[] { new TripWS.StageInfo {
                        Origin = new TripWS.PlaceInfo { Address = Readable(from), Coords = CoordsOf(from) },
                        Destination = new TripWS.PlaceInfo { Address = Readable(to), Coords = CoordsOf(to) },
                        BusySeats = BusySeats(trip), Distance = Km(from, new[] { to.Lat, to.Lng }), EstimatedBudget = trip.Budget,
                        Vehicle = new TripWS.VehicleInfo { Id = vehicle.Id, Model = vehicle.Model, MaxSeatNumber = vehicle.Seats,
                            VehicleClass = (TripWS.VehicleTypes)Enum.Parse(typeof(TripWS.VehicleTypes), vehicle.Class) } } } };
                return Ok(new TripWS.WSFullTrip { Payload = new[] { details } });
            }
        }

        public TripWS.WSInt SaveTrip(string authToken, TripWS.FullTripInfo trip)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null)
                    return Refuse<TripWS.WSInt>(Denied);
                TripWS.StageInfo stage = trip.Stages[0];
                if (caller.Vehicles.All(v => v.Id != stage.Vehicle.Id))
                    return Refuse<TripWS.WSInt>("Unknown vehicle");
                DateTime departure = trip.DepartureDate ?? DateTime.Now;
                Trip saved = new Trip {
                    Id = seed.Trips.Max(t => t.Id) + 1, Owner = caller.Id,
                    From = Nearest(Coords(stage.Origin.Coords)).Name, To = Nearest(Coords(stage.Destination.Coords)).Name,
                    Days = (departure.Date - DateTime.Today).Days, Time = departure.ToString("HH:mm"),
                    Budget = trip.EstimatedBudget ?? 0, Vehicle = stage.Vehicle.Id, Draft = trip.Draft,
                    Smoker = trip.AcceptSmoker ?? false, Licensed = trip.RequireLicensed ?? false, Notes = trip.Notes ?? "" };
                seed.Trips.Add(saved);
                return Ok(new TripWS.WSInt { Payload = saved.Id });
            }
        }

        public TripWS.WSBool RequestReservation(string authToken, int tripId, string fromCoords, string toCoords, byte seatsNo, int tolerance, string notes)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                Trip trip = seed.Trips.FirstOrDefault(t => t.Id == tripId);
                if (caller == null || trip == null)
                    return Refuse<TripWS.WSBool>(caller == null ? Denied : "No such trip");
                if (trip.Owner == caller.Id)
                    return Refuse<TripWS.WSBool>("You cannot book your own trip");
                if (trip.Bookings.Any(r => r.User == caller.Id))
                    return Refuse<TripWS.WSBool>("You have already booked this trip");
                if (seatsNo < 1 || BusySeats(trip) + seatsNo > VehicleOf(trip).Seats)
                    return Refuse<TripWS.WSBool>("Not enough free seats");
                trip.Bookings.Add(new Booking { User = caller.Id, Seats = seatsNo });
                Notify(trip.Owner, "New booking", caller.Name + " booked " + seatsNo + " seat(s) on trip " + trip.Id);
                return Ok(new TripWS.WSBool { Payload = true });
            }
        }

        public TripWS.WSBool CancelTrip(string authToken, int tripID)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                Trip trip = seed.Trips.FirstOrDefault(t => t.Id == tripID);
                if (caller == null || trip == null || trip.Bookings.RemoveAll(r => r.User == caller.Id) == 0)
                    return Refuse<TripWS.WSBool>(caller == null ? Denied : "You have not booked this trip");
                Notify(trip.Owner, "Booking cancelled", caller.Name + " cancelled the booking on trip " + trip.Id);
                return Ok(new TripWS.WSBool { Payload = true });
            }
        }

        public TripWS.WSBool AddTripToFavorites(string authToken, int tripID)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null || seed.Trips.All(t => t.Id != tripID) || caller.Favorites.Contains(tripID))
                    return Refuse<TripWS.WSBool>(caller == null ? Denied : "The trip cannot be added to the favourites");
                caller.Favorites.Add(tripID);
                return Ok(new TripWS.WSBool { Payload = true });
            }
        }

        public TripWS.WSBool RemoveTripFromFavorites(string authToken, int tripID)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null || !caller.Favorites.Remove(tripID))
                    return Refuse<TripWS.WSBool>(caller == null ? Denied : "The trip is not among the favourites");
                return Ok(new TripWS.WSBool { Payload = true });
            }
        }

        public TripWS.WSTrip BookedTrips(string authToken, int start, int max)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                return caller == null ? Refuse<TripWS.WSTrip>(Denied) : Page(seed.Trips.Where(t => t.Bookings.Any(r => r.User == caller.Id)), start, max);
            }
        }

        public TripWS.WSTrip OfferedTrips(string authToken, int start, int max)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                return caller == null ? Refuse<TripWS.WSTrip>(Denied) : Page(seed.Trips.Where(t => t.Owner == caller.Id), start, max);
            }
        }

        public TripWS.WSTrip FavoritesTrips(string authToken, int start, int max)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                return caller == null ? Refuse<TripWS.WSTrip>(Denied) : Page(seed.Trips.Where(t => caller.Favorites.Contains(t.Id)), start, max);
            }
        }

        #endregion

        #region SoapMessage

        public MessageWS.WSMessage GetUnreadMessages(string authToken)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null)
                    return Refuse<MessageWS.WSMessage>(Denied);
                return Ok(new MessageWS.WSMessage { Payload = Mailbox(caller).Where(m => !m.Read).Select(Message).ToArray() });
            }
        }

        public MessageWS.WSMessage GetReceivedMessages(string authToken, int start, int max)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null)
                    return Refuse<MessageWS.WSMessage>(Denied);
                return Ok(new MessageWS.WSMessage { Payload = Mailbox(caller).Skip(start).Take(max).Select(Message).ToArray() });
            }
        }

        public MessageWS.WSBool MarkMessageAsRead(string authToken, int messageId)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                Mail mail = caller == null ? null : Mailbox(caller).FirstOrDefault(m => m.Id == messageId);
                if (mail == null)
                    return Refuse<MessageWS.WSBool>(caller == null ? Denied : "No such message");
                mail.Read = true;
                return Ok(new MessageWS.WSBool { Payload = true });
            }
        }

        public MessageWS.WSBool DeleteMessage(string authToken, int messageId)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null || seed.Messages.RemoveAll(m => m.Owner == caller.Id && m.Id == messageId) == 0)
                    return Refuse<MessageWS.WSBool>(caller == null ? Denied : "No such message");
                return Ok(new MessageWS.WSBool { Payload = true });
            }
        }

        public MessageWS.WSBool SendMessage(string authToken, MessageWS.Message msg, string[] receivers)
        {
            lock (seed)
            {
                User caller = Caller(authToken);
                if (caller == null)
                    return Refuse<MessageWS.WSBool>(Denied);
                string unknown = receivers.FirstOrDefault(r => seed.Users.All(u => u.Name != r));
                if (receivers.Length == 0 || unknown != null)
                    return Refuse<MessageWS.WSBool>("Unknown receiver: " + unknown);
                foreach (string receiver in receivers)
                    seed.Messages.Add(new Mail { Id = seed.Messages.Select(m => m.Id).DefaultIfEmpty().Max() + 1,
                        Owner = seed.Users.First(u => u.Name == receiver).Id, From = caller.Name,
                        To = string.Join(",", receivers), Title = msg.Title, Text = msg.Text });
                return Ok(new MessageWS.WSBool { Payload = true });
            }
        }

        #endregion

        #region SoapGeoRef

        public GeoWS.WSGeoLoc geoCoding(string state, string city, string country, string street)
        {
            lock (seed)
            {
                string text = (city ?? "").ToLowerInvariant();
                List<Place> places = seed.Places.Where(p => text.Contains(p.City.ToLowerInvariant())).ToList();
                List<Place> inStreet = places.Where(p => !string.IsNullOrEmpty(street) && p.Street.ToLowerInvariant().Contains(street.Trim().ToLowerInvariant())).ToList();
                if (inStreet.Count > 0)
                    places = inStreet;
                if (places.Count == 0)
                    throw new GeoRef.Exceptions.GeoCodingException("No place matches " + street + ", " + city);
                return Ok(new GeoWS.WSGeoLoc { Payload = places.Select(GeoLoc).ToArray() });
            }
        }

        public GeoWS.WSGeoLoc reverseGeoCoding(double lat, double lng)
        {
            lock (seed)
                return Ok(new GeoWS.WSGeoLoc { Payload = new[] { GeoLoc(Nearest(new[] { lat, lng })) } });
        }

        #endregion

        const string Denied = "Your session is not valid: please log in again";

        User Caller(string token)
        {
            User user;
            return token != null && sessions.TryGetValue(token, out user) ? user : null;
        }

        static T Ok<T>(T answer)
        {
            typeof(T).GetProperty("Status").SetValue(answer, "ok", null);
            return answer;
        }

        static T Refuse<T>(string message) where T : new()
        {
            T answer = new T();
            typeof(T).GetProperty("Status").SetValue(answer, "refused", null);
            typeof(T).GetProperty("Message").SetValue(answer, message, null);
            return answer;
        }

        TripWS.WSTrip Page(IEnumerable<Trip> trips, int start, int max)
        {
            return Ok(new TripWS.WSTrip { Payload = trips.OrderBy(t => t.Departure).ThenBy(t => t.Id).Skip(start).Take(max)
                .Select(t => new TripWS.TripInfo { ID = t.Id, Owner = TripUser(UserOf(t.Owner)), Departure = Typed(PlaceOf(t.From)),
                    Arrival = Typed(PlaceOf(t.To)), DepartureDate = t.Departure, EstimatedBudget = t.Budget }).ToArray() });
        }

        IEnumerable<Mail> Mailbox(User user)
        {
            return seed.Messages.Where(m => m.Owner == user.Id).OrderByDescending(m => m.Id);
        }

        static MessageWS.Message Message(Mail mail)
        {
            return new MessageWS.Message { Id = mail.Id, Sender = mail.From, Receiver = mail.To.Split(','), Title = mail.Title, Text = mail.Text, IsRead = mail.Read };
        }

        void Notify(int user, string title, string text)
        {
            seed.Notifications.Add(new Note { User = user, Title = title, Text = text });
        }

        User UserOf(int id) { return seed.Users.First(u => u.Id == id); }
        Trip TripOf(int id) { return seed.Trips.First(t => t.Id == id); }
        Place PlaceOf(string name) { return seed.Places.First(p => p.Name == name); }
        Vehicle VehicleOf(Trip trip) { return UserOf(trip.Owner).Vehicles.First(v => v.Id == trip.Vehicle); }
        static int BusySeats(Trip trip) { return trip.Bookings.Sum(r => r.Seats); }

        decimal Feedbacks(User user)
        {
            return user.Feedbacks.Count == 0 ? 0 : Math.Round((decimal)user.Feedbacks.Average(f => f.Vote), 1);
        }

        Login.UserInfo LoginUser(User user)
        {
            return new Login.UserInfo { UserID = user.Id, Username = user.Name, NumericFeedbacks = Feedbacks(user) };
        }

        TripWS.UserInfo TripUser(User user)
        {
            return new TripWS.UserInfo { UserID = user.Id, Username = user.Name, NumericFeedbacks = Feedbacks(user) };
        }

        static Login.VehicleInfo[] Vehicles(User user)
        {
            return user.Vehicles.Select(v => new Login.VehicleInfo { Id = v.Id, Model = v.Model, MaxSeatNumber = v.Seats,
                VehicleClass = (Login.VehicleTypes)Enum.Parse(typeof(Login.VehicleTypes), v.Class) }).ToArray();
        }

        Login.UserInfo[] Buddies(User user)
        {
            return user.Buddies.Select(id => LoginUser(UserOf(id))).ToArray();
        }

        /// <summary>
        /// The hash of a list as it is sent, so that it changes whenever the list does.
        /// </summary>
        static string Hash(object list)
        {
            System.IO.StringWriter text = new System.IO.StringWriter();
            new System.Xml.Serialization.XmlSerializer(list.GetType()).Serialize(text, list);
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()))).Replace("-", "");
        }

        /// <summary>
        /// An address as the program writes it: "Street,ZIP City Province,ZIP,State".
        /// </summary>
        static string Typed(Place p)
        {
            return p.Street + "," + p.Zip + " " + p.City + " " + p.Province + "," + p.Zip + "," + p.State;
        }

        /// <summary>
        /// An address as reverse geocoding gives it: "Street,ZIP City Province,State".
        /// </summary>
        static string Readable(Place p)
        {
            return p.Street + "," + p.Zip + " " + p.City + " " + p.Province + "," + p.State;
        }

        static string CoordsOf(Place p)
        {
            return p.Lat.ToString(CultureInfo.InvariantCulture) + "," + p.Lng.ToString(CultureInfo.InvariantCulture);
        }

        static GeoWS.GeoLoc GeoLoc(Place p)
        {
            return new GeoWS.GeoLoc { Address = Readable(p), Description = p.Description, Lat = p.Lat, Lng = p.Lng };
        }

        static double[] Coords(string latLng)
        {
            string[] parts = latLng.Split(',');
            return new[] { double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture) };
        }

        Place Nearest(double[] point)
        {
            return seed.Places.OrderBy(p => Km(p, point)).First();
        }

        static double Km(Place p, double[] point)
        {
            double rad = Math.PI / 180, dLat = (point[0] - p.Lat) * rad, dLng = (point[1] - p.Lng) * rad;
            double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(p.Lat * rad) * Math.Cos(point[0] * rad) * Math.Pow(Math.Sin(dLng / 2), 2);
            return 2 * 6371 * Math.Asin(Math.Sqrt(h));
        }
    }
}
