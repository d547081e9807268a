/*
 * Checks the rules the program applies locally with no service involved: CacheManager's saved
 * profiles and value cache, the swap of string resources at start, the address text helpers and
 * CheckTexture's login check. Each cache test deletes its folder next to the assembly first, so it
 * starts from an empty store, and reads back through a new CacheManager where the check must cover
 * what was written to disk.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TripLOAMobile.InternalEntities;
using TripLOAMobile.InternalEntities.ExtensionsMethods;
using Xunit;

namespace TripLOAMobile.Tests
{
    /// <summary>
    /// The rules that work on this device alone: saved profiles, address text and the login check.
    /// </summary>
    public class LocalRules
    {
        [Fact]
        public void SavedProfilesKeepThePasswordEncryptedOnlyWhenAskedTo()
        {
            // The cache folder sits next to the assembly that holds CacheManager and is deleted
            // first, so profiles left by an earlier run cannot change the counts.
            string dir = Path.Combine(Path.GetDirectoryName(typeof(CacheManager).Assembly.Location), "profilesTest");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            CacheManager cache = new CacheManager("profilesTest");
            cache.SaveCriticalData(new Credentials("withPassword", "secret42"), "withPassword");
            cache.SaveCriticalData(new Credentials("noPassword"), "noPassword");

            string[] names;
            bool[] saved;
            // GetProfiles gives parallel arrays, a name and whether a password is stored for it;
            // their order is not fixed, so names are sorted and flags found by index.
            cache.GetProfiles(out names, out saved);
            Assert.Equal(new[] { "noPassword", "withPassword" }, names.OrderBy(n => n));
            Assert.True(saved[System.Array.IndexOf(names, "withPassword")]);
            Assert.False(saved[System.Array.IndexOf(names, "noPassword")]);

            // A new CacheManager reads the profile back from disk and must decrypt the password.
            Credentials read = (Credentials)new CacheManager("profilesTest").GetCriticalData("withPassword", Credentials.getType());
            Assert.Equal("secret42", read.Password);
            Assert.Null(((Credentials)cache.GetCriticalData("noPassword", Credentials.getType())).Password);
            byte[] onDisk = File.ReadAllBytes(Path.Combine(dir, "profiles", "withPassword"));
            // The raw file must not hold the password as ASCII text.
            Assert.DoesNotContain("secret42", Encoding.ASCII.GetString(onDisk));
            // An unknown user gives null, not an exception.
            Assert.Null(cache.GetCriticalData("nobody", Credentials.getType()));

            // Saved again without the password, the profile keeps none.
            cache.SaveCriticalData(new Credentials("withPassword"), "withPassword");
            cache.GetProfiles(out names, out saved);
            Assert.Equal(new[] { "noPassword", "withPassword" }, names.OrderBy(n => n));
            Assert.False(saved[System.Array.IndexOf(names, "withPassword")]);
            Assert.Null(((Credentials)cache.GetCriticalData("withPassword", Credentials.getType())).Password);
        }

        [Fact]
        public void TheCacheDropsItsOldestValuesPastItsSizeAndKeepsItsTable()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(CacheManager).Assembly.Location), "cacheTest");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            CacheManager cache = new CacheManager("cacheTest");
            cache.UpdateData(1, "first");
            // Disposing and creating the manager again checks that values outlive the instance.
            cache.Dispose();
            cache = new CacheManager("cacheTest");
            Assert.Equal("first", cache.GetData(1));
            // Past the size every value goes, the one just written too, and the table stays.
            cache.MaxCacheSize = 1;
            // Each write past the size returns the number asserted, 1 for the first and 7 for the
            // write given 7, and drops values, so both the older key 1 and the new key 3 are gone.
            Assert.Equal(1, cache.UpdateData(2, "second"));
            Assert.Equal(7, cache.UpdateData(3, 7, "third"));
            Assert.Null(cache.GetData(1));
            Assert.Null(cache.GetData(3));
            // The tracingTable file must survive the eviction.
            Assert.True(File.Exists(Path.Combine(dir, "tracingTable")));
        }

        [Fact]
        public void AStartAfterAnUpdateTakesTheStringsDeployedAgain()
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(Welcome).Assembly.Location), "en-US");
            Directory.CreateDirectory(folder);
            try
            {
                // The first file stands for the resources renamed at an earlier start, the second
                // for the copy an update deployed again.
                File.WriteAllText(Path.Combine(folder, "TripLOAMobile.resources.dll"), "renamed at an earlier start");
                File.WriteAllText(Path.Combine(folder, "TripLOAMobile.resources_en.dll"), "deployed again");
                // TestResources is private and static in Program, so it is called by reflection
                // with no arguments.
                typeof(Welcome).Assembly.GetType("TripLOAMobile.Program").GetMethod("TestResources", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                // The deployed copy must take the plain name, and its _en file must be gone.
                Assert.Equal("deployed again", File.ReadAllText(Path.Combine(folder, "TripLOAMobile.resources.dll")));
                Assert.False(File.Exists(Path.Combine(folder, "TripLOAMobile.resources_en.dll")));
            }
            finally
            {
                // The folder is removed even on failure, so the next run does not start with these
                // files.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AddressTextIsCutAsGeocodingExpects()
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.setReadableDeparture("Piazza del Duomo 1", "Milano", "MI", "20121", "Italia");
            // The formatted text splits into the street, "zip city province" and the country.
            string typed = criteria.getDepartureInFormat();
            Assert.Equal("Piazza del Duomo 1", typed.getStreet());
            Assert.Equal("20121 Milano MI", typed.getCity());
            Assert.Equal("Italia", typed.getState());
            Assert.True("45.46,9.19".isLatLong());
            Assert.False(typed.isLatLong());
            // Text in "latitude,longitude" form is not an address, so getCity gives null.
            Assert.Null("45.46,9.19".getCity());

            // Reverse-geocoded text separates parts with a comma and a space, and the middle part
            // holds the zip, city and province.
            string reverse = "Piazza del Duomo 1, 20121 Milano MI, Italia";
            Assert.Equal("20121", reverse.getZipCodeRGeoCoded());
            Assert.Equal("Milano", reverse.getCityRGeoCoded());
            Assert.Equal("MI", reverse.getProvinceRGeoCoded());
            // With no zip in the middle part the zip comes back as "".
            Assert.Equal("", "Piazza, Milano MI, Italia".getZipCodeRGeoCoded());
        }

        [Fact]
        public void LoginNeedsANameAndAPasswordWithoutForbiddenCharacters()
        {
            TextBox user = new TextBox { Text = "anna" }, password = new TextBox { Text = "anna2026" };
            // CheckLogIn takes the text boxes themselves and can change them: a password with a
            // dot fails and is cleared.
            Assert.True(CheckTexture.CheckLogIn(user, password));
            password.Text = "anna.2026";
            Assert.False(CheckTexture.CheckLogIn(user, password));
            Assert.Equal("", password.Text);
            // A forbidden character in the user name fails the check, and an empty password fails
            // it too.
            user.Text = "an@na";
            password.Text = "anna2026";
            Assert.False(CheckTexture.CheckLogIn(user, password));
            user.Text = "anna";
            password.Text = "";
            Assert.False(CheckTexture.CheckLogIn(user, password));
        }
    }
}
