// Stand-in for GMMControl.GpsDeviceState of the outside GPS/map control library: the name and
// the service and device states of the GPS receiver.
namespace GMMControl
{
    public class GpsDeviceState
    {
        public GpsDeviceState(string friendlyName, GpsServiceState serviceState, GpsServiceState deviceState)
        {
            FriendlyName = friendlyName;
            ServiceState = serviceState;
            DeviceState = deviceState;
        }

        public string FriendlyName { get; private set; }
        public GpsServiceState ServiceState { get; private set; }
        public GpsServiceState DeviceState { get; private set; }
    }
}
