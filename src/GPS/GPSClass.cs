using System;

namespace TripLOAMobile.GPS
{
   #region Public Enumerations
        /// <summary>
        /// Type of Acquired Fix
        /// </summary>
        internal enum FixType
        {
            /// <summary>
            /// Zero is the value of a default-initialised enum, so an unset fix reads as Unknown.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// X/Y/Z Meters Fix (3D Fix 3 Satellites)
            /// </summary>
            XyD = 1,
            /// <summary>
            /// X/Y Position Meters/Estimated Drift Fix (2D Fix 3 Satellites)
            /// </summary>
            XyzD = 2
        };

        /// <summary>
        /// Number of satellites used to acquire the fix
        /// </summary>
        internal enum FixQuality
        {
            Unknown = 0,
            Gps = 1,
            DGps = 2
        };

        /// <summary>
        /// GPS Fix acquisition mode
        /// </summary>
        internal enum FixSelection
        {
            Unknown = 0,
            Auto = 1,
            Manual = 2
        };

        #endregion

    /// <summary>
    /// Two 32-bit halves, low part first, of a single 64-bit time value. The field order must not
    /// change.
    /// </summary>
    internal struct FileTime
    {
        int dwLowDateTime;
        int dwHighDateTime;
    }

    /// <summary>
    /// Eight 16-bit fields in this order; the layout depends on the declaration order.
    /// </summary>
    internal struct SystemTime
    {
        internal short year, month, dayOfWeek, day, hour, minute, 
            second, millisecond;
    }
}
