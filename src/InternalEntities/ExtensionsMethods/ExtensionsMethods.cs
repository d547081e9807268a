/*
 * String extension methods split a comma-separated address into its fields, plus one DateTime
 * helper. isLatLong guards both token readers: text that parses as two invariant-culture numbers
 * yields null instead of fields. getTokenAt indexes the comma-split fields directly.
 * getTokenRGeoCoded splits the second comma field on spaces. When the field or word at the index
 * is missing, both readers return "" rather than throwing.
 */
using System;
using System.Globalization;


namespace TripLOAMobile.InternalEntities.ExtensionsMethods
{
    public static class ExtensionsMethods
    {

        /// <summary>
        /// Returns true only when the trimmed text has exactly one comma and both sides convert to
        /// doubles, as in "41.99,-71.51"; any other shape returns false.
        /// </summary>
        public static bool isLatLong(this String address) {

            address = address.Trim();
            int pos1 = address.IndexOf(",");
            if (pos1 == -1)
                return false;
            // Exactly one comma is allowed, and the numbers have a decimal point in every culture,
            // as the coordinates are written.
            String[] latLong=address.Split(',');
            if (latLong.Length != 2) {
                return false;
            }
            try {
                double lat = Convert.ToDouble(latLong[0], CultureInfo.InvariantCulture);
                double lon = Convert.ToDouble(latLong[1], CultureInfo.InvariantCulture);
                return true;
            } catch (FormatException) {
                //The string is not a number, not a lat,longs
                return false;
            }
        }
        /// <summary>
        /// For "Main St,Woonsocket,RI,USA", position 3 gives "USA"; a position past the last field
        /// is caught below and gives "".
        /// </summary>
        private static String getTokenAt(this String address, int pos) {
            try {
                address = address.Trim();
                if (isLatLong(address)) {
                    return null;
                }
                String[] addressComponents = address.Split(',');
                if (addressComponents == null || addressComponents.Length == 0)
                    return null;
                return addressComponents[pos];
            } catch (IndexOutOfRangeException) {
                //this was not a lat,long string, but something different found at R-GeoCoding
                return "";                
            }                            
        }

        public static String getStreet(this String address) {
            return getTokenAt(address, 0);
        }

        public static String getCity(this String address) {
           return getTokenAt(address,1);
        }

        public static String getState(this String address) {
            // The state is read from the fourth comma field, while the province getter reads the
            // third.
            return getTokenAt(address, 3);
        }

        public static String getProvince(this String address) {
            return getTokenAt(address, 2);
        }

        public static String getStreetRGeoCoded(this String address) {
            return getTokenAt(address, 0);
        }

        public static String getCityRGeoCoded(this String address) {
            return getTokenRGeoCoded(address, 1);
        }

        public static String getProvinceRGeoCoded(this String address) {
            return getTokenRGeoCoded(address, 2);
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for null, so a coordinate pair comes back as null, not "". A
        /// numeric word is returned as the original text, keeping leading zeros such as "02841".
        /// </summary>
        public static String getZipCodeRGeoCoded(this String address) {
            String zipCode=getTokenRGeoCoded(address, 0);
            try {
                Convert.ToInt32(zipCode);
            } catch (System.Exception) {
                return "";
            }
            return zipCode;
        }
        public static String getStateRGeoCoded(this String address) {
            // Reads the third comma field directly, not a word of the second field.
            return getTokenAt(address, 2);
        }

        private static String getTokenRGeoCoded(this String address, int pos) {
            
            try {
                address = address.Trim();
                // Empty input returns "" rather than null.
                if (address != "") {
                    if (isLatLong(address)) {
                        return null;
                    }
                    String[] addressComponents = address.Split(',');
                    if (addressComponents == null || addressComponents.Length == 0)
                        return null;
                    //The second token takes the form "zipCode city province", i.e., "02841 Woonsocket RI"
                    String cityProvinceZipCode = addressComponents[1].Trim();
                    // Each single space separates a word, so in "02841 Woonsocket RI" position 1
                    // is "Woonsocket".
                    String[] cityPostCode = cityProvinceZipCode.Split(' ');
                    return cityPostCode[pos];
                }
                return "";
            } catch (IndexOutOfRangeException) {
                //this was not a lat,long string, but something different found at R-GeoCoding
                return "";
            }
        }

        /// <summary>
        /// Minutes since midnight, e.g. 14:35 gives 14*60+35 = 875; the largest value, 1439, fits
        /// in a short.
        /// </summary>
        public static short getHoursAndMinutesInMinutes(this DateTime dt) {
            return (short)(dt.Hour * 60 + dt.Minute);
        }
    }
}
