using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Reflection;

using System.IO;
using System.Xml;

using System.Runtime.InteropServices;
using System.Xml.Serialization;

using System.Threading;

// Security
using System.Security.Cryptography;

namespace TripLOAMobile
{
    /// <summary>
    /// Manages the caching of entity classes.

    /// <para>Is able to interface Webservice retrieved data, or any other serializable type, to requests.</para>
    /// </summary>
    public class CacheManager:IDisposable
    {
        #region Locals & Constants

        private const string defaultCacheDir = "cache";
        private const string profileDir = "profiles";
        private const string tracingTableFile = "tracingTable";
        /// <summary>
        /// The limit is in bytes. It is compared with the summed Length of the files directly in
        /// the cache directory.
        /// </summary>
        private const int defMaxSize = 1024;
        /// <summary>
        /// A profile file name ending with this char holds credentials saved without a password. A
        /// bare name holds credentials saved with one.
        /// </summary>
        private const char pwdTagChar = '^';

        private string m_cachePath;

        /// <summary>
        /// Maps each cached id to its version and stored type. The data file for an id is named by
        /// the id's decimal string.
        /// </summary>
        private Dictionary<int, CachingInfo> m_infoTracer;
        private long m_maxCacheSize;

        // == static execution-wide key for encoding/decoding user credentials
        // Unchecked
        // 1) Procedural entropy => application base secret: execution device's UID for this app
        // Used for en/de- crypting, method <seealso cref="GetDeviceUniqueID()"/>
        private byte[] encodingKey;
        // Unchecked
        // 2) Procedural entropy => initialization vector: execution device's UID for this app
        // Used for en/de- crypting, method <seealso cref="GetDeviceUniqueID()"/>
        private byte[] encodingIV;

        #endregion

        /// <summary>
        /// Instance constructor.

        /// <para>Caches data in the device's default cache directory.</para>
        /// </summary>
        public CacheManager()
            : this(null)
        {
        }

        /// <summary>
        /// Instance constructor.

        /// <para>Caches data at the specified path.

        /// </para>
        /// </summary>
        /// <param name="cachePath">The absolute path to be used as caching base.</param>
        public CacheManager(string cachePath)
        {
            // Key and IV are derived first. If the device ID call yields nothing, this throws
            // before any directory is created.
            SetupEncodingInfo();
            // The argument is appended to the application directory, so it is taken relative to
            // it. Null selects "cache".
            CachePath = cachePath;

            // Default value
            m_maxCacheSize = defMaxSize;

            // Created before AcquireTracingTable, which adds into this dictionary.
            m_infoTracer = new Dictionary<int, CachingInfo>();

            try
            {
                AcquireTracingTable();
            }
            catch (Exception)
            {
                // Any failure reading the table, whether a missing file or bad content, deletes
                // all cached data files and starts with an empty table. Profiles live in a
                // subdirectory and are kept.
                m_infoTracer = ManageMissingTable();
            }
        }

        /// <summary>
        /// Gets or sets the <em>internal cache</em> size. Default size is set at compile-time.

        /// </summary>
        public long MaxCacheSize
        {
            get
            {
                return m_maxCacheSize;
            }
            set
            {
                // A new limit takes effect at the next UpdateData. Nothing is trimmed here.
                m_maxCacheSize = value;
            }
        }

        #region Methods

        /// <summary>
        /// Performs a serialization for critical data.

        /// <para>Encrypts field information and asynchronously serializes data in the specified <paramref name="fileName"/>.</para>
        /// </summary>
        /// <param name="data">A serializable Object instance.</param>
        /// <param name="fileName">The file to serialize to.</param>
        /// <seealso cref="SaveCriticalData(InternalEntities.Credentials, string)"/>
        public void MT_SaveCriticalData(InternalEntities.Credentials data, string fileName)
        {
            // The request object carries both arguments because WaitCallback takes a single state.
            SaveRequest<InternalEntities.Credentials> dataSaveReq = new SaveRequest<InternalEntities.Credentials>(data, fileName);

            // The cast keeps the static type Credentials, so the private wrapper reaches the
            // Credentials overload with its '^' handling.
            WaitCallback genSaveData = (state) => SaveCriticalData((SaveRequest<InternalEntities.Credentials>)state);
            // Returns before the file is written. Nothing signals completion, and exceptions in
            // the worker never reach this caller.
            ThreadPool.QueueUserWorkItem(genSaveData, dataSaveReq);
            
        }

        /// <summary>
        /// Performs a serialization for critical data.

        /// <para>Encrypts field information and serializes data in the specified <paramref name="fileName"/>.</para>
        /// </summary>
        /// <param name="data">A serializable Object instance.</param>
        /// <param name="fileName">The file to serialize to.</param>
        public void SaveCriticalData(InternalEntities.Credentials data, string fileName)
        {
            // Starts with the '^' name, which is used when Password is null.
            StringBuilder encodedPath = new StringBuilder(256)
                    .Append(m_cachePath).Append(profileDir)
                    .Append(Path.DirectorySeparatorChar)
                    .Append(fileName).Append(pwdTagChar);
            if (data.Password != null)
            {
                // The '^' copy is removed, so a profile saved with a password leaves only the bare
                // name.
                if (File.Exists(encodedPath.ToString()))
                {
                    File.Delete(encodedPath.ToString());
                }
                // Drops the trailing '^', so credentials with a password go to the bare file name.
                encodedPath.Remove(encodedPath.Length - 1, 1);
            }
            else if (File.Exists(encodedPath.ToString(0, encodedPath.Length - 1)))
            {
                // The bare copy, with the password saved before, is removed too, so that the
                // profile is read and listed as saved now.
                File.Delete(encodedPath.ToString(0, encodedPath.Length - 1));
            }

            using (FileStream stream = File.Open(encodedPath.ToString(), FileMode.Create))
            {
                SerializeCriticalData(data, stream);
            }
        }

        /// <summary>
        /// Performs a serialization for non critical data.

        /// <para>Asynchronously serializes data in the specified <paramref name="fileName"/>.</para>
        /// </summary>
        /// <param name="data">A serializable Object instance.</param>
        /// <param name="fileName">The file to serialize to.</param>
        /// <seealso cref="SaveCriticalData(object, string)"/>
        public void MT_SaveCriticalData(Object data, string fileName)
        {
            // The data is typed as Object, so the worker always takes the Object overload, even
            // for a Credentials instance.
            SaveRequest<Object> dataSaveReq = new SaveRequest<Object>(data, fileName);

            WaitCallback genSaveData = (state) => SaveCriticalData((SaveRequest<Object>)state);
            ThreadPool.QueueUserWorkItem(genSaveData, dataSaveReq);

        }

        /// <summary>
        /// Performs a serialization for non critical data.

        /// <para>Serializes data in the specified <paramref name="fileName"/>.</para>
        /// </summary>
        /// <param name="data">A serializable Object instance.</param>
        /// <param name="fileName">The file to serialize to.</param>
        public void SaveCriticalData(Object data, string fileName)
        {
            // Written under the profiles directory with no '^' tag, and encrypted like credentials
            // by SerializeCriticalData.
            StringBuilder encodedPath = new StringBuilder(256)
                    .Append(m_cachePath).Append(profileDir)
                    .Append(Path.DirectorySeparatorChar)
                    .Append(fileName);

            // FileMode.Create truncates any earlier content of this file.
            using (FileStream stream = File.Open(encodedPath.ToString(), FileMode.Create))
            {
                SerializeCriticalData(data, stream);
            }
        }

        /// <summary>
        /// Performs a deserialization for critical data.

        /// </summary>
        /// <param name="fileName">The file to deserialize from.</param>
        /// <param name="type">The type of the deserializing object.</param>
        /// <returns>Object instance of the requested type or null.</returns>
        public Object GetCriticalData(string fileName, Type type)
        {
            StringBuilder encodedPath = new StringBuilder(256)
                .Append(m_cachePath).Append(profileDir)
                .Append(Path.DirectorySeparatorChar)
                .Append(fileName);
            // The bare name, a profile with a password, is preferred. The '^' name is tried only
            // when the bare name is missing.
            if (!File.Exists(encodedPath.ToString()))
            {
                encodedPath.Append(pwdTagChar);
            }

            FileStream fileStream = null;
            try
            {
                fileStream = File.Open(encodedPath.ToString(), FileMode.Open);
                Rijndael rijndael = Rijndael.Create();
                // Key and IV come from this device, so a file written elsewhere fails to decrypt
                // here. A padding error ends in null.
                CryptoStream cryptoStream = new CryptoStream(fileStream, rijndael.CreateDecryptor(encodingKey, encodingIV), CryptoStreamMode.Read);
                Object result = DeserializeFromStream(type, cryptoStream);
                cryptoStream.Close();
                fileStream.Close();
                return result;
            }
            catch (CryptographicException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (FileNotFoundException)
            {
            }
            catch (IOException)
            {
            }
            finally
            {
                // Closed on every path, so a file that fails to read is not left locked.
                if (fileStream != null)
                    fileStream.Close();
            }

            // Crypto, access and IO errors, including a missing file, all return null.
            // Deserialization errors are not caught here.
            return null;
        }

        /// <summary>
        /// Gets the requested data from the internal cache.

        /// If <paramref name="requiredID"/> is outside the registered range, or its value refers
        /// to a discarded data, it returns null.
        /// </summary>
        /// <param name="requiredID">The identifier for the required value.</param>
        /// <returns>Object deserialized from cache, or null</returns>
        public Object GetData(int requiredID)
        {
            // An unknown id returns null without touching the disk.
            if (!m_infoTracer.ContainsKey(requiredID))
                return null;
            try
            {
                return DeserializeData(requiredID.ToString(), m_infoTracer[requiredID].TypeAtt);
            }
            catch (FileNotFoundException)
            {
                // A traced id whose file was trimmed or deleted is dropped, so later calls return
                // null at once. Other errors propagate.
                m_infoTracer.Remove(requiredID);
                return null;
            }
        }

        /// <summary>
        /// Gets the requested data from the internal cache with the <paramref name="version"/> specified.

        /// <para>If <paramref name="requiredID"/> is outside the registered range, its value refers
        /// to a discarded data, or stored version isn't the request one then the method returns null.</para>
        /// </summary>
        /// <param name="requiredID">The identifier for the required value.</param>
        /// <param name="version">The required version to be satisfied.</param>
        /// <returns>Object deserialized from cache, or null</returns>
        public Object GetData(int requiredID, int version)
        {
            if (m_infoTracer.ContainsKey(requiredID))
            {
                CachingInfo storedInfo = m_infoTracer[requiredID];
                // A version mismatch returns null but keeps the entry and its file.
                if (storedInfo.VersionAtt != version)
                    return null;
                try
                {
                    return DeserializeData(requiredID.ToString(), storedInfo.TypeAtt);
                }
                catch (FileNotFoundException)
                {
                    m_infoTracer.Remove(requiredID);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Updates the value associated to the specified identifier.
        /// This overload implements a semi-automatic management for the version number.
        /// </summary>
        /// <param name="updatingID">The identifier associated with the information.</param>
        /// <param name="updatedValue">The value to be cached.</param>
        /// <returns>The assigned version.</returns>
        public int UpdateData(int updatingID, Object updatedValue)
        {
            // The type is recorded only when an id is first seen, so later values must be of that
            // type to be read back. updatedValue must not be null.
            if (!m_infoTracer.ContainsKey(updatingID))
            {
                m_infoTracer.Add(updatingID, new CachingInfo(updatedValue.GetType()));
            }

            SerializeData(updatingID.ToString(), updatedValue);
            // Taken before trimming, which may drop this very id.
            CachingInfo associatedInfo = m_infoTracer[updatingID];

            //manage cache size, discard old values
            CheckCacheSize();

            // New ids start at version 0, so the first update returns 1, the second 2, and so on.
            return ++associatedInfo.VersionAtt; // after the assignment method returns the new assigned version
        }

        /// <summary>
        /// Updates the value associated to the specified identifier.
        /// 
        /// <para>This overload allows a total external management for the version number.</para>
        /// </summary>
        /// <param name="updatingID">The identifier associated with the information.</param>
        /// <param name="updatedVers">The version to be associated to the specified id and <paramref name="updatedValue"/>.</param>
        /// <param name="updatedValue">The value to be cached.</param>
        /// <returns>The assigned version.</returns>
        public int UpdateData(int updatingID, int updatedVers, Object updatedValue)
        {
            CachingInfo associatedInfo;

            if (!m_infoTracer.ContainsKey(updatingID))
            {
                associatedInfo = new CachingInfo(updatedVers, updatedValue.GetType());
                m_infoTracer.Add(updatingID, associatedInfo);
            }
            else
            {
                associatedInfo = m_infoTracer[updatingID];
                // The given version replaces the stored one with no ordering check. The recorded
                // type is not changed.
                associatedInfo.VersionAtt = updatedVers;
            }
            
            SerializeData(updatingID.ToString(), updatedValue);

            //manage cache size, discard old values
            CheckCacheSize();

            // Read from the entry kept above, as trimming may drop this very id.
            return associatedInfo.VersionAtt;
        }

        /// <summary>
        /// Get the last used profile

        /// </summary>
        /// <returns>fileName associated with the saved user's profile <em>or</em> null.</returns>
        [Obsolete("Does not provide infos about password containing")]
        public string GetLastProfile()
        {
            StringBuilder path = new StringBuilder(m_cachePath);
            DirectoryInfo profileDirInfo = new DirectoryInfo(path.Append(profileDir).ToString());

            FileInfo[] profileFiles = profileDirInfo.GetFiles();
            FileInfo selected;
            try
            {
                // An empty profiles directory returns null.
                selected = profileFiles[0];
            }
            catch (IndexOutOfRangeException)
            {
                return null;
            }

            // The most recently accessed profile wins. Returned names keep any trailing '^'.
            DateTime latestAccess = selected.LastAccessTime;
            foreach (FileInfo file in profileFiles)
            {
                if (file.LastAccessTime > latestAccess)
                {
                    selected = file;
                    latestAccess = selected.LastAccessTime;
                }
            }
            return selected.Name;
        }

        /// <summary>
        /// Get all the profiles' stored

        /// </summary>
        /// <returns>Array containing the fileNames relative to the saved user's profiles <em>or</em>

        /// an empty array.</returns>
        [Obsolete("Does not provide infos about password containing")]
        public string[] GetProfiles()
        {
            StringBuilder path = new StringBuilder(m_cachePath);
            DirectoryInfo profileDirInfo = new DirectoryInfo(path.Append(profileDir).ToString());

            FileInfo[] profileFiles = profileDirInfo.GetFiles();
            string[] profiles = new string[profileFiles.Length];
            bool[] pwdSaved = new bool[profileFiles.Length]; // will be unused
            int iterator = profileFiles.Length - 1;
            // Files are taken in ascending order and filled from the end. With access times
            // t1<t2<t3, index 0 gets the t3 file and index 2 the t1 file.
            foreach (FileInfo file in profileFiles.OrderBy(file => file.LastAccessTime))
            {
                int length = file.Name.Length - 1;
                if (file.Name[length] == pwdTagChar)
                {
                    pwdSaved[iterator] = false;
                    profiles[iterator] = file.Name.Substring(0, length);
                }
                else
                {
                    pwdSaved[iterator] = false;
                    profiles[iterator] = file.Name;
                }

                iterator--;
            }
            return profiles;
        }

        /// <summary>
        /// Get all the profiles' stored

        /// </summary>
        /// <param name="profiles">Profiles available in cache</param>
        /// <param name="pwdSaved">Boolean for each profile, basing on password presence/missance</param>
        public void GetProfiles(out string[] profiles, out bool[] pwdSaved)
        {
            StringBuilder path = new StringBuilder(m_cachePath);
            DirectoryInfo profileDirInfo = new DirectoryInfo(path.Append(profileDir).ToString());

            FileInfo[] profileFiles = profileDirInfo.GetFiles();
            profiles = new string[profileFiles.Length];
            pwdSaved = new bool[profileFiles.Length];
            int iterator = profileFiles.Length - 1;
            // Same ordering as above: index 0 is the most recently accessed profile.
            foreach (FileInfo file in profileFiles.OrderBy(file => file.LastAccessTime))
            {
                int length = file.Name.Length - 1;
                // A '^' name means no password was saved, so the flag is false and the tag is
                // stripped. A bare name gives true.
                if (file.Name[length] == pwdTagChar)
                {
                    pwdSaved[iterator] = false;
                    profiles[iterator] = file.Name.Substring(0, length);
                }
                else
                {
                    pwdSaved[iterator] = true;
                    profiles[iterator] = file.Name;
                }

                iterator--;
            }
        }

        /// <summary>
        /// Shoulds perform cache management operations

        /// </summary>
        public void Dispose()
        {
            // Persists the version table. Without Dispose, the next instance reads the table last
            // stored, and a missing or unreadable one clears the cache.
            StoreTracingTable();
        }

        #endregion
        #region Private members

        /// <summary>
        /// Recreates the caching of the elements

        /// </summary>
        /// <returns>A fresh new tracing table.</returns>
        private Dictionary<int, CachingInfo> ManageMissingTable()
        {
            Dictionary<int, CachingInfo> newInfoTracer = new Dictionary<int, CachingInfo>();

            DirectoryInfo cachedContents = new DirectoryInfo(m_cachePath);
            // GetFiles lists only files, so the profiles subdirectory is kept. The table file
            // itself is among those deleted.
            FileInfo[] dataFiles = cachedContents.GetFiles();
            if (dataFiles.Length > 0)
            {
                foreach (FileInfo dataFile in dataFiles)
                {
                    dataFile.Delete();
                }
            }
            return newInfoTracer;
        }

        private string CachePath
        {
            set
            {
                StringBuilder path = new StringBuilder(256);
                path.Append(GetApplicationDirectory());
                path.Append(value ?? defaultCacheDir);
                path.Append(Path.DirectorySeparatorChar);

                m_cachePath = path.ToString();

                if (!Directory.Exists(m_cachePath))
                {
                    Directory.CreateDirectory(m_cachePath);
                }
                path.Append(Path.DirectorySeparatorChar).Append(profileDir);
                if (!Directory.Exists(path.ToString()))
                {
                    Directory.CreateDirectory(path.ToString());
                }
            }
        }

        #region Cache Manipulation

        private void AutoClean(TimeSpan olderThan)
        {
            DateTime now = DateTime.Now;
            DirectoryInfo cachedContents = new DirectoryInfo(m_cachePath);
            FileInfo[] dataFiles = cachedContents.GetFiles();

            foreach (FileInfo dataFile in dataFiles)
            {
                if ((now - dataFile.LastAccessTime) >= olderThan && dataFile.Name != tracingTableFile)
                {
                    m_infoTracer.Remove(int.Parse(dataFile.Name));
                    dataFile.Delete();
                }
            }
        }

        private void CheckCacheSize()
        {
            // Every file directly in the cache directory counts toward the total. Files under
            // profiles do not.
            DirectoryInfo cachedContents = new DirectoryInfo(m_cachePath);
            FileInfo[] dataFiles = cachedContents.GetFiles();
            long totalDataSize = 0;
            foreach (FileInfo dataFile in dataFiles)
            {
                totalDataSize += dataFile.Length;
            }

            // Trimming starts when the total reaches the limit, not only when it exceeds it.
            if (totalDataSize < m_maxCacheSize)
                return;

            // Order files by LastAccessTime, delete the oldest
            IOrderedEnumerable<FileInfo> dataFilesByTime = dataFiles.OrderBy(file => file.LastAccessTime);
            // Oldest access first. Example with limit 1024: files of 600 (oldest), 500 and 300
            // bytes total 1400. Deleting the 600-byte file leaves 800 and stops. The file just
            // written can be among those removed.
            foreach (FileInfo dataFile in dataFilesByTime)
            {
                // The tracing table, stored here by Dispose, is no cached value and stays.
                if (dataFile.Name == tracingTableFile)
                    continue;
                // File names are read back as ids, matching the names written by SerializeData.
                m_infoTracer.Remove(int.Parse(dataFile.Name));
                totalDataSize -= dataFile.Length;
                dataFile.Delete();
                if (totalDataSize < m_maxCacheSize)
                    break;
            }
        }

        /// <summary>
        /// Bundles the arguments into the single state object a thread pool callback accepts.
        /// </summary>
        private class SaveRequest<T>
        {
            public T data;
            public string fileName;
            public SaveRequest(T data, string fileName)
            {
                this.data = data;
                this.fileName = fileName;
            }
        }

        private void SaveCriticalData(SaveRequest<Object> req)
        {
            SaveCriticalData(req.data, req.fileName);
        }

        private void SaveCriticalData(SaveRequest<InternalEntities.Credentials> req)
        {
            SaveCriticalData(req.data, req.fileName);
        }

        private void SerializeData(string id, Object data)
        {
            string destFileName = new StringBuilder(256)
                .Append(m_cachePath)
                .Append(id).ToString();

            using (FileStream stream = new FileStream(destFileName, FileMode.Create))
            {
                SerializeToStream(data, stream);
            }
        }

        private Object DeserializeData(string id, Type type)
        {
            string destFileName = new StringBuilder(256)
                          .Append(m_cachePath)
                          .Append(id).ToString();

            // A missing file throws FileNotFoundException, which GetData turns into removal of the
            // entry.
            using (FileStream stream = new FileStream(destFileName, FileMode.Open))
            {
                return DeserializeFromStream(type, stream);
            }
        }
        #endregion
        #region Utility Methods

        private void SerializeToStream(Object data, Stream stream)
        {
            // Writing uses the runtime type while reading uses the traced type, so the two must
            // match.
            XmlSerializer serializer = new XmlSerializer(data.GetType());
            serializer.Serialize(stream, data);
        }

        private static Object DeserializeFromStream(Type type, Stream stream)
        {
            // Deserialize
            XmlSerializer deserializer =
                new XmlSerializer(type);
            return deserializer.Deserialize(stream);
        }

        private void SerializeCriticalData(Object data, Stream stream)
        {
            // Crypto and access errors are swallowed. The target file, already truncated by the
            // caller, is then left empty or partial.
            try
            {
                Rijndael rijndael = Rijndael.Create();
                CryptoStream cryptoStream = new CryptoStream(stream, rijndael.CreateEncryptor(encodingKey, encodingIV), CryptoStreamMode.Write);
                SerializeToStream(data, cryptoStream);
                // Closing writes the final padded block and also closes the underlying stream.
                // Without it the file cannot be decrypted.
                cryptoStream.Close();
            }
            catch (CryptographicException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        #endregion
        #region Tracing table management

        private void StoreTracingTable()
        {
            using (FileStream fileStream = new FileStream(m_cachePath + tracingTableFile, FileMode.Create))
            {
                XmlWriter xmlWriter = XmlWriter.Create(fileStream);
                foreach (KeyValuePair<int, CachingInfo> item in m_infoTracer)
                {
                    xmlWriter.WriteStartElement("item");
                    xmlWriter.WriteStartElement("id");
                    xmlWriter.WriteValue(item.Key);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("info");
                    xmlWriter.WriteStartElement("version");
                    xmlWriter.WriteValue(item.Value.VersionAtt);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("type");
                    // Type.ToString() gives the full name without the assembly, so it must be
                    // resolvable from that name alone when read back.
                    xmlWriter.WriteString(item.Value.TypeAtt.ToString());
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.Close();
            }
        }

        private void AcquireTracingTable()
        {
            using (FileStream fileStream = new FileStream(m_cachePath + tracingTableFile, FileMode.Open))
            {
                XmlReader xmlReader = XmlReader.Create(fileStream);

                while (xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    xmlReader.ReadStartElement("item");
                    xmlReader.ReadStartElement("id");
                    int id = xmlReader.ReadContentAsInt();
                    xmlReader.ReadEndElement();
                    xmlReader.ReadStartElement("info");
                    CachingInfo cachInfo = new CachingInfo();
                    xmlReader.ReadStartElement("version");
                    cachInfo.VersionAtt = xmlReader.ReadContentAsInt();
                    xmlReader.ReadEndElement();

                    xmlReader.ReadStartElement("type");
                    // Type.GetType with no assembly name searches only the calling assembly and
                    // mscorlib, and returns null when not found.
                    cachInfo.TypeAtt = Type.GetType(xmlReader.ReadContentAsString());
                    xmlReader.ReadEndElement();
                    xmlReader.ReadEndElement();
                    m_infoTracer.Add(id, cachInfo);
                }
                xmlReader.ReadEndElement();
            }
        }

        #endregion

        #region Utility Methods

        private static String GetApplicationDirectory()
        {
            StringBuilder result = new StringBuilder(256);
            // The first module's path gives the directory of the running executable. The result
            // ends with a separator.
            result.Append(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName));

            return result.Append(Path.DirectorySeparatorChar).ToString();
        }

        [DllImport("coredll.dll", EntryPoint = "GetDeviceUniqueID")]
        private static extern int GetDeviceUniqueID(
                    [In, Out] byte[] appdata, int cbApplictionData,
                    int dwDeviceIDVersion, [In, Out] byte[] deviceIDOuput,
                    ref uint pcbDeviceIDOutput);

        private void SetupEncodingInfo()
        {
            // This application string and the device fix the key. Changing the text makes existing
            // profile files unreadable.
            byte[] appDataIn = Encoding.ASCII.GetBytes("TripLOAMobile-EncodingKey");
            int cbApplicationData = appDataIn.Length;
            // 16 bytes of output serve as a 128-bit Rijndael key.
            uint cbDeviceIDOutput = 16;
            byte[] output = new byte[16];
            // Success is judged from the output length, which the call updates through the ref
            // argument.
            GetDeviceUniqueID(appDataIn, cbApplicationData, 1, output, ref cbDeviceIDOutput);
            // if output > 0: encoding key retrieved
            if (cbDeviceIDOutput > 0)
            {
                encodingKey = output;
            }
            else
            {
                throw new Exception("Unable to calculate encoding key.");
            }

            // A different application string gives an IV distinct from the key. Its 16 bytes match
            // Rijndael's default 128-bit block.
            appDataIn = Encoding.ASCII.GetBytes("TripLOAMobile-InitialVector");
            cbApplicationData = appDataIn.Length;
            cbDeviceIDOutput = 16;
            output = new byte[16];
            GetDeviceUniqueID(appDataIn, cbApplicationData, 1, output, ref cbDeviceIDOutput);
            // if output > 0: ecnoding initial vector retrieved
            if (cbDeviceIDOutput > 0)
            {
                encodingIV = output;
            }
            else
            {
                throw new Exception("Unable to calculate encoding IV.");
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Per-id record of version and type. The parameterless constructor serves
        /// AcquireTracingTable, which sets both properties.
        /// </summary>
        private class CachingInfo
        {
            /// <summary>
            /// Starting version for ids added by UpdateData without an explicit version.
            /// </summary>
            private const int baseVersion = 0;
            private int m_version;
            private Type m_type;

            public CachingInfo() { }

            public CachingInfo(int version, Type type)
            {
                m_version = version;
                m_type = type;
            }

            public CachingInfo(Type type)
            {
                m_version = baseVersion;
                m_type = type;
            }

            public Type TypeAtt
            {
                get
                {
                    return m_type;
                }
                set
                {
                    m_type = value;
                }
            }

            public int VersionAtt
            {
                get
                {
                    return m_version;
                }
                set
                {
                    m_version = value;
                }
            }
        }
    }
}
