using System;
using System.Text;

namespace TripLOAMobile.InternalEntities
{
    /// <summary>
    /// Data Structure that contains all fields related to an Address:
    /// street, city, zip code, province and state.
    /// </summary>
    public class AddressFields
    {
        public AddressFields() { }

        public AddressFields(string street, string city, string province, string zipCode, string state)
        {
            Street = street;
            City = city;
            Province = province;
            State = state;
            ZipCode = zipCode;
        }

        public string Street { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public string ZipCode { get; set; }

        public string State { get; set; }

        /// <summary>
        /// Obtain a readable single-line representation of the Address in order to draw it into the form
        /// </summary>
        /// <returns>the non-empty fields joined in the order Street, ZipCode, City, Province, State</returns>
        public string getReadableString()
        {
            StringBuilder readableUiFields = new StringBuilder("");
            // The flag becomes true once the first of ZipCode, City or Province is written. That
            // element gets a leading comma, and the ones after it are separated only by a space.
            bool hasChangedStatus = false;

            if (!(Street == null || Street == ""))
            {

                readableUiFields.Append(Street);
            }

            if (!(ZipCode == null || ZipCode == ""))
            {
                readableUiFields.Append("," + ZipCode);
                hasChangedStatus = true;
            }

            if (!(City == null || City == ""))
            {
                if (hasChangedStatus) readableUiFields.Append(" " + City);
                else
                {
                    readableUiFields.Append("," + City);
                    hasChangedStatus = true;
                }
            }

            if (!(Province == null || Province == ""))
            {
                if (hasChangedStatus) readableUiFields.Append(" " + Province);
                else
                {
                    readableUiFields.Append("," + Province);
                    hasChangedStatus = true;
                }
            }

            // State always gets its own comma, whether or not the middle group was written.
            if (!(State == null || State == ""))
            {
                readableUiFields.Append("," + State);
            }

            // Trim runs before the comma checks. When Street is empty, the first element still
            // starts with ",", which is removed here. For example, only City "Milano" gives
            // ",Milano" and then "Milano".
            string c = readableUiFields.ToString().Trim();
            if (c.StartsWith(",")) c = c.Substring(1);
            // At most one leading and one trailing comma are removed. A field that itself ends in
            // a comma loses that comma when it is the last one written.
            if (c.EndsWith(",")) c = c.Substring(0, c.Length - 1);

            return c;
        }
    }
}
