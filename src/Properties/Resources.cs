//------------------------------------------------------------------------------
// The project's images, embedded from Resources/*.png (see TripLOAMobile.csproj).
//------------------------------------------------------------------------------

namespace TripLOAMobile.Properties {
    using System.Drawing;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up the embedded images.
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// The static members below need no instance.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        /// Builds the manifest name from a fixed prefix, the given name and ".png", so
        /// GetBitmap("mail") opens "TripLOAMobile.Resources.mail.png"; the name must match the
        /// embedded file's name exactly, case included.
        /// </summary>
        private static Bitmap GetBitmap(string name) {
            // GetManifestResourceStream returns null when no resource has that name, so a misspelt
            // name fails here in the Bitmap constructor rather than returning an empty image.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("TripLOAMobile.Resources." + name + ".png"));
        }
        
        /// <summary>
        /// Each property decodes its image anew through GetBitmap instead of caching it, so two
        /// reads give two separate Bitmap objects, each owned by the caller and worth disposing
        /// when no longer shown.
        /// </summary>
        internal static Bitmap unknownUser {
            get {
                return GetBitmap("unknownUser");
            }
        }
        
        internal static Bitmap logoVespa {
            get {
                return GetBitmap("logoVespa");
            }
        }
        
        internal static Bitmap circles {
            get {
                return GetBitmap("circles");
            }
        }
        
        internal static Bitmap mail {
            get {
                return GetBitmap("mail");
            }
        }
        
        internal static Bitmap bell {
            get {
                return GetBitmap("bell");
            }
        }
        
        /// <summary>
        /// The up and down images are separate resources loaded independently; nothing here pairs
        /// them, so each property can change on its own.
        /// </summary>
        internal static Bitmap searchup {
            get {
                return GetBitmap("searchup");
            }
        }
        
        internal static Bitmap searchdown {
            get {
                return GetBitmap("searchdown");
            }
        }
        
        internal static Bitmap insertup {
            get {
                return GetBitmap("insertup");
            }
        }
        
        internal static Bitmap insertdown {
            get {
                return GetBitmap("insertdown");
            }
        }
        
        internal static Bitmap configup {
            get {
                return GetBitmap("configup");
            }
        }
        
        internal static Bitmap configdown {
            get {
                return GetBitmap("configdown");
            }
        }
        
        internal static Bitmap bookedup {
            get {
                return GetBitmap("bookedup");
            }
        }
        
        internal static Bitmap bookeddown {
            get {
                return GetBitmap("bookeddown");
            }
        }
        
        internal static Bitmap offeredup {
            get {
                return GetBitmap("offeredup");
            }
        }
        
        internal static Bitmap offereddown {
            get {
                return GetBitmap("offereddown");
            }
        }
        
        internal static Bitmap favsup {
            get {
                return GetBitmap("favsup");
            }
        }
        
        internal static Bitmap favsdown {
            get {
                return GetBitmap("favsdown");
            }
        }
        
        /// <summary>
        /// The string passed to GetBitmap selects the file, not the property name, so the two can
        /// be renamed separately; Win_1 to Win_11 follow one pattern.
        /// </summary>
        internal static Bitmap Win_1 {
            get {
                return GetBitmap("Win_1");
            }
        }
        
        internal static Bitmap Win_2 {
            get {
                return GetBitmap("Win_2");
            }
        }
        
        internal static Bitmap Win_3 {
            get {
                return GetBitmap("Win_3");
            }
        }
        
        internal static Bitmap Win_4 {
            get {
                return GetBitmap("Win_4");
            }
        }
        
        internal static Bitmap Win_5 {
            get {
                return GetBitmap("Win_5");
            }
        }
        
        internal static Bitmap Win_6 {
            get {
                return GetBitmap("Win_6");
            }
        }
        
        internal static Bitmap Win_7 {
            get {
                return GetBitmap("Win_7");
            }
        }
        
        internal static Bitmap Win_8 {
            get {
                return GetBitmap("Win_8");
            }
        }
        
        internal static Bitmap Win_9 {
            get {
                return GetBitmap("Win_9");
            }
        }
        
        internal static Bitmap Win_10 {
            get {
                return GetBitmap("Win_10");
            }
        }
        
        internal static Bitmap Win_11 {
            get {
                return GetBitmap("Win_11");
            }
        }
        
        /// <summary>
        /// The b series repeats the numbering of Win_1 to Win_11 with a trailing b in both the
        /// property name and the resource name.
        /// </summary>
        internal static Bitmap Win_1b {
            get {
                return GetBitmap("Win_1b");
            }
        }
        
        internal static Bitmap Win_2b {
            get {
                return GetBitmap("Win_2b");
            }
        }
        
        internal static Bitmap Win_3b {
            get {
                return GetBitmap("Win_3b");
            }
        }
        
        internal static Bitmap Win_4b {
            get {
                return GetBitmap("Win_4b");
            }
        }
        
        internal static Bitmap Win_5b {
            get {
                return GetBitmap("Win_5b");
            }
        }
        
        internal static Bitmap Win_6b {
            get {
                return GetBitmap("Win_6b");
            }
        }
        
        internal static Bitmap Win_7b {
            get {
                return GetBitmap("Win_7b");
            }
        }
        
        internal static Bitmap Win_8b {
            get {
                return GetBitmap("Win_8b");
            }
        }
        
        internal static Bitmap Win_9b {
            get {
                return GetBitmap("Win_9b");
            }
        }
        
        internal static Bitmap Win_10b {
            get {
                return GetBitmap("Win_10b");
            }
        }
        
        /// <summary>
        /// To add an image, embed the png under the same prefix and add a property passing its file
        /// name without the extension.
        /// </summary>
        internal static Bitmap Win_11b {
            get {
                return GetBitmap("Win_11b");
            }
        }
    }
}
