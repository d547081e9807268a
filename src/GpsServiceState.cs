/// <summary>
/// Current Status of the GPS Receiver
/// </summary>
public enum GpsServiceState : int { 
    /// <summary>
    /// Unknown is -1, outside the range of states counted from 0.
    /// </summary>
    Off = 0, On = 1, StartingUp = 2, ShuttingDown = 3, Unloading = 4, Uninitialized = 5,
    Unknown = -1 };
