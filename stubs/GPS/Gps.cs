// Stand-in for the GPS receiver of the device (the Windows Mobile GPS intermediate driver that
// TripLOAMobile.GPS.Gps wraps). Open() reports the device state and then, every two seconds,
// the position set in the environment variable TRIPLOA_GPS as "latitude,longitude" (no fix
// when it is unset or unreadable). Close() stops the reports.
using System;
using System.Globalization;
using System.Threading;
using GMMControl;

namespace TripLOAMobile.GPS
{
    public class Gps
    {
        public delegate void DeviceStateChangedEventHandler(object sender, DeviceStateChangedEventArgs args);
        public delegate void LocationChangedEventHandler(object sender, LocationChangedEventArgs args);

        public event DeviceStateChangedEventHandler DeviceStateChanged;
        public event LocationChangedEventHandler LocationChanged;

        private Timer timer;

        public bool Opened
        {
            get { return timer != null; }
        }

        public GpsPosition Position { get; set; }

        public GpsDeviceState DeviceState { get; set; }

        public void Open()
        {
            if (timer == null)
                timer = new Timer(Report, null, 500, 2000);
        }

        public void Close()
        {
            if (timer == null)
                return;
            timer.Dispose();
            timer = null;
        }

        private void Report(object state)
        {
            GpsPosition position = ReadPosition();
            Position = position;
            // The device state is built only on the first report and never changes after that.
            // DeviceStateChanged is therefore raised at most once per instance and stays at
            // StartingUp even if a fix comes later, whereas a real receiver reports each change of
            // state.
            if (DeviceState == null)
            {
                DeviceState = new GpsDeviceState("GPS", GpsServiceState.On, position.LatitudeValid ? GpsServiceState.On : GpsServiceState.StartingUp);
                DeviceStateChangedEventHandler stateChanged = DeviceStateChanged;
                if (stateChanged != null)
                    stateChanged(this, new DeviceStateChangedEventArgs(DeviceState));
            }
            LocationChangedEventHandler locationChanged = LocationChanged;
            if (locationChanged != null && timer != null)
                locationChanged(this, new LocationChangedEventArgs(position));
        }

        private static GpsPosition ReadPosition()
        {
            string setting = Environment.GetEnvironmentVariable("TRIPLOA_GPS");
            string[] parts = setting == null ? new string[0] : setting.Split(',');
            double latitude, longitude;
            if (parts.Length == 2
                && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
                && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
                return new GpsPosition(latitude, longitude, DateTime.Now);
            return new GpsPosition();
        }
    }
}
