/*
 * Holds one user's account data: name, password, numeric id, language, an animation-theme flag, an
 * avatar picture loaded from a file path, and the vehicle and buddy lists from login web-service
 * responses, each with its hash. Lists and hashes change only through setListOfVehicles and
 * setBuddyList, which accept only responses whose Status is "ok". The hash getters report nothing
 * until the matching list exists. The avatar is cached in a private field that the path setter
 * fills at once and the Avatar getter fills on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TripLOAMobile.WS_SoapLogin;

namespace TripLOAMobile.InternalEntities
{
    public class Credentials
    {
        public String m_username;
        public String m_password;
        public String m_pathAvatar;
        private System.Drawing.Image avatar = null;
        public int m_id;
        private String language;

        public List<WS_SoapLogin.VehicleInfo> listOfVeichles;
        public List<WS_SoapLogin.UserInfo> buddyList;

        /// <summary>
        /// These fields are public, but ListVehiclesMD5 and BuddyListMD5 hide their values while
        /// the matching list is still null.
        /// </summary>
        public String listVehiclesMD5;
        public String buddyListMD5;

        public String ListVehiclesMD5
        {
            get
            {
                if (this.listOfVeichles == null)
                    return null;
                else
                    return this.listVehiclesMD5;
            }
        }
        public String BuddyListMD5
        {
            get
            {
                if (this.buddyList == null)
                    return null;
                else
                    return this.buddyListMD5;
            }
        }

        /// <summary>
        /// Status is compared with "ok" exactly and case-sensitively; any other status leaves the
        /// previous hash and list unchanged. ToList copies Payload into a new list, and a null
        /// Payload makes ToList throw ArgumentNullException.
        /// </summary>
        public void setListOfVehicles(WSUserVehicle wsuv)
        {
            if (wsuv.Status == "ok")
            {
                this.listVehiclesMD5 = wsuv.Hash;
                this.listOfVeichles = wsuv.Payload.ToList();
            }

        }

        /// <summary>
        /// Works like setListOfVehicles, but takes the hash from BuddyListHash.
        /// </summary>
        public void setBuddyList(WSUser wsuser)
        {
            if (wsuser.Status == "ok")
            {
                this.buddyListMD5 = wsuser.BuddyListHash;
                this.buddyList = wsuser.Payload.ToList();
            }

        }

        
        public List<WS_SoapLogin.VehicleInfo> ListOfVeichles
        {
            get { return this.listOfVeichles; }
        }
        public List<WS_SoapLogin.UserInfo> BuddyList
        {
            get { return this.buddyList; }
        }

        public String Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        /// <summary>
        /// Defaults to true; setAnimationTheme writes the same field as this setter.
        /// </summary>
        private Boolean useTriploaAnimationTheme = true;
        public Boolean UseTriploaAnimationTheme
        {
            get { return this.useTriploaAnimationTheme; }
            set { this.useTriploaAnimationTheme = value; }
        }
        public void setAnimationTheme(Boolean useTriploaMobileTheme)
        {
            this.useTriploaAnimationTheme = useTriploaMobileTheme;
        }

        /// <summary>
        /// Loads lazily: if nothing is cached and a path is set, the Bitmap is built from that file
        /// and cached. With no path, null is returned. A failed load throws and is retried on the
        /// next read.
        /// </summary>
        public System.Drawing.Image Avatar
        {
            get
            {
                if (this.avatar == null)
                {
                    if (this.m_pathAvatar != null)
                        this.avatar = new System.Drawing.Bitmap(this.m_pathAvatar);
                }
                return this.avatar;
            }
        }
        
        public String PathAvatar
        {
            set
            {
                // Loads at once, so an unreadable path makes the Bitmap constructor throw here
                // rather than on first read, and the last good path is kept. The picture it
                // replaces is released.
                if (value != null)
                {
                    System.Drawing.Image loaded = new System.Drawing.Bitmap(value);
                    if (this.avatar != null)
                        this.avatar.Dispose();
                    this.avatar = loaded;
                }
                // Setting null clears the path but keeps any picture already loaded, so Avatar
                // still returns the old image.
                this.m_pathAvatar = value;
            }
        }
        public static System.Type getType()
        {
            return typeof(Credentials);
        }

        /// <summary>
        /// The password stays null.
        /// </summary>
        internal Credentials(String username)
            : this(username, null)
        {
        }

        internal Credentials(String username, String password)
        {
            this.m_username = username;
            this.m_password = password;
            this.m_pathAvatar = null;
        }

        /// <summary>
        /// Strings stay null, the id stays 0 and the theme flag stays true.
        /// </summary>
        internal Credentials() { }

        internal String Username
        {
            get { return this.m_username; }
        }
        internal String Password
        {
            get { return this.m_password; }
            set { this.m_password = value; }
        }
        internal Int32 ID
        {
            get { return this.m_id; }
            set { this.m_id = value; }
        }
    }
}
