using System;
using GMMControl;

namespace TripLOAMobile.GPS
{
    /// <summary>
    /// Creates an object that is aware of the current GPS state
    /// </summary>
    public class DeviceStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The state is fixed at construction, so each change raises a new instance.
        /// </summary>
        private GpsDeviceState deviceState;

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="deviceState">The state of the GPS( i.e., it has found satellite, it is not working)</param>
        public DeviceStateChangedEventArgs(GpsDeviceState deviceState)
        {
            this.deviceState = deviceState;
        }

        /// <summary>
        /// Gets the current state of the GPS( i.e., it has found satellite, it is not working)
        /// </summary>
        public GpsDeviceState DeviceState
        {
            get { return deviceState; }
        }
    }
}
