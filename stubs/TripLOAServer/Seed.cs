// The state of the TripLOA services stand-in, loaded from the seed file at start and kept in
// memory: users, places (the gazetteer), trips, messages and notifications.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TripLOAServer
{
    public class Seed
    {
        public List<User> Users = new List<User>();
        public List<Place> Places = new List<Place>();
        public List<Trip> Trips = new List<Trip>();
        public List<Mail> Messages = new List<Mail>();
        public List<Note> Notifications = new List<Note>();

        public static Seed Load(string path)
        {
            using (Stream stream = File.OpenRead(path))
                return (Seed)new XmlSerializer(typeof(Seed)).Deserialize(stream);
        }
    }

    public class User
    {
        [XmlAttribute] public int Id;
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Password;
        [XmlAttribute] public string FirstName;
        [XmlAttribute] public string Surname;
        [XmlAttribute] public string City;
        [XmlAttribute] public string Email;
        [XmlAttribute] public int Age;
        public List<string> Interests = new List<string>();
        public List<Vehicle> Vehicles = new List<Vehicle>();
        public List<int> Buddies = new List<int>();
        public List<Feedback> Feedbacks = new List<Feedback>();
        public List<int> Favorites = new List<int>();
    }

    public class Vehicle
    {
        [XmlAttribute] public int Id;
        [XmlAttribute] public string Model;
        [XmlAttribute] public string Class;
        [XmlAttribute] public int Seats;
    }

    public class Feedback
    {
        [XmlAttribute] public int From;
        [XmlAttribute] public int Trip;
        [XmlAttribute] public bool Positive;
        [XmlAttribute] public int Vote;
        [XmlAttribute] public string Comment;
    }

    public class Place
    {
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Street;
        [XmlAttribute] public string Zip;
        [XmlAttribute] public string City;
        [XmlAttribute] public string Province;
        [XmlAttribute] public string State;
        [XmlAttribute] public string Description;
        [XmlAttribute] public double Lat;
        [XmlAttribute] public double Lng;
    }

    public class Trip
    {
        [XmlAttribute] public int Id;
        [XmlAttribute] public int Owner;
        [XmlAttribute] public string From;
        [XmlAttribute] public string To;
        /// <summary>Days from today, and the time of day, of the departure.</summary>
        [XmlAttribute] public int Days;
        [XmlAttribute] public string Time = "08:00";
        [XmlAttribute] public decimal Budget;
        [XmlAttribute] public int Vehicle;
        [XmlAttribute] public bool Draft;
        [XmlAttribute] public bool Smoker;
        [XmlAttribute] public bool Licensed;
        [XmlAttribute] public string Notes = "";
        public List<Booking> Bookings = new List<Booking>();

        public DateTime Departure
        {
            get { return DateTime.Today.AddDays(Days).Add(TimeSpan.Parse(Time)); }
        }
    }

    public class Booking
    {
        [XmlAttribute] public int User;
        [XmlAttribute] public int Seats;
    }

    public class Mail
    {
        [XmlAttribute] public int Id;
        /// <summary>The user whose mailbox holds this copy.</summary>
        [XmlAttribute] public int Owner;
        [XmlAttribute] public string From;
        [XmlAttribute] public string To;
        [XmlAttribute] public string Title;
        [XmlAttribute] public string Text;
        [XmlAttribute] public bool Read;
    }

    public class Note
    {
        [XmlAttribute] public int User;
        [XmlAttribute] public string Title;
        [XmlAttribute] public string Text;
    }
}
