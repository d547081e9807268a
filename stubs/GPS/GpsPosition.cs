// Stand-in for the position reported by the device's GPS receiver (see Gps.cs): a fix from the
// TRIPLOA_GPS setting, or no fix at all.
using System;

namespace TripLOAMobile.GPS
{
    public class GpsPosition
    {
        private readonly bool valid;

        public GpsPosition() { }

        public GpsPosition(double latitude, double longitude, DateTime time)
        {
            valid = true;
            Latitude = latitude;
            Longitude = longitude;
            Time = time;
        }

        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        public DateTime Time { get; private set; }

        public bool LatitudeValid { get { return valid; } }
        public bool LongitudeValid { get { return valid; } }
        public bool TimeValid { get { return valid; } }
        public bool SatellitesInSolutionValid { get { return valid; } }
        public bool SatellitesInViewValid { get { return valid; } }
        public bool SatelliteCountValid { get { return valid; } }

        /// <summary>
        /// Fixed at 4 with a fix and 0 without, and the satellite arrays hold only zeros. A real
        /// receiver reports its own satellites.
        /// </summary>
        public int SatelliteCount { get { return valid ? 4 : 0; } }

        public int[] GetSatellitesInSolution() { return new int[SatelliteCount]; }

        public int[] GetSatellitesInView() { return new int[SatelliteCount]; }
    }
}
