/*
 * Keeps a string-keyed dictionary split into buckets, one Hashtable per DIC_HASH_CHARACTER index,
 * where GetIndexOfKey maps a key's first character (A to Z, otherwise ELSE) to its bucket. Add,
 * Remove and the lookup methods route every key through GetIndexOfKey, while ContainValue scans
 * all buckets. Buckets start out null and are created by InitializeHash or lazily by Add; ClearAll
 * sets them back to null. The file methods persist buckets with BinaryFormatter, either one bucket
 * per file named from a format template, or the whole array in one file. The class also computes
 * and verifies salted hashes in Base64 form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using Microsoft.Win32;

using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

namespace LanriRex
{
    /// <summary>
    /// Buckets are addressed by the integer value of DIC_HASH_CHARACTER, and ELSE is the highest
    /// index, so every loop and range check runs from 0 to ELSE inclusive.
    /// </summary>
    class HashManager
    {
        #region Variables
        /// <summary>
        /// Holds ELSE + 1 slots; a null slot means that bucket has not been created or loaded, and
        /// lookups against it return null or an empty collection instead of throwing.
        /// </summary>
        private Hashtable[] m_Hashtable;
        private string m_CurrentDirectory = "";
        #endregion
        #region Constructors
        /// <summary>
        /// Takes the directory from RegistryManager.GetCurrentInstallPath and allocates the bucket
        /// array with every slot null, so InitializeHash or Add must run before a bucket holds
        /// data.
        /// </summary>
        public HashManager()
        {
            m_CurrentDirectory = RegistryManager.GetCurrentInstallPath();
            m_Hashtable = new Hashtable[(int)TypeAndStore.DIC_HASH_CHARACTER.ELSE + 1];
        }
        /// <summary>
        /// Same as the default constructor, except the directory comes from the caller and the
        /// registry is not read.
        /// </summary>
        public HashManager(String dir)
        {
            m_CurrentDirectory = dir;
            m_Hashtable = new Hashtable[(int)TypeAndStore.DIC_HASH_CHARACTER.ELSE + 1];
        }
        #endregion
        #region Functions
        public void InitializeHash()
        {
            // Creates only the missing buckets, so data already loaded into a bucket is kept.
            for (int i = 0; i < (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE+1; ++i)
            {
                if (m_Hashtable[i] == null)
                {
                    m_Hashtable[i] = new Hashtable();
                }
            }
        }
        public void ClearAll()
        {
            for (int i = 0; i < (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE+1; ++i)
            {
                // Each bucket is both emptied and set to null, so afterwards lookups return null
                // until InitializeHash, Add or a Read method recreates it.
                if (m_Hashtable[i] != null)
                {
                    m_Hashtable[i].Clear();
                    m_Hashtable[i] = null;
                }
            }
        }
        /// <summary>
        /// Stores value under key, or merges it into a comma-separated list when the key already
        /// exists. Returns true when the value was added or already present, and false on an
        /// invalid key, a null stored value or any exception, since exceptions are swallowed.
        /// </summary>
        public Boolean Add(String key, object value)
        {
            try
            {
                // An empty key yields -1 and a null key throws inside GetIndexOfKey; both end in a
                // false return.
                int index = GetIndexOfKey(key);
                if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
                {
                    if (m_Hashtable[index] == null)
                    {
                        // Buckets are created on demand, so Add works without a prior call to
                        // InitializeHash.
                        m_Hashtable[index] = new Hashtable();
                    }
                    if (m_Hashtable[index] != null)
                    {
                        if (m_Hashtable[index].ContainsKey(key))
                        {
                            // When the key exists but its stored value is null, none of the
                            // branches return, and the method falls through to return false.
                            object oldvalue = m_Hashtable[index][key];
                            if (oldvalue != null)
                            {
                                String old = oldvalue.ToString();
                                String ne = value.ToString();
                                // Merges only when ne is not already a whole entry of the list.
                                // Example: old "a,b" with ne "b" matches EndsWith(",b") and stays
                                // unchanged; ne "c" yields "a,b,c". A null value throws on
                                // ToString here and the method returns false.
                                if (old != ne && !old.StartsWith(ne + ",") && !old.Contains("," + ne + ",") && !old.EndsWith("," + ne))
                                {
                                    // Hashtable.Add throws on an existing key, so the old entry is
                                    // removed first. After a merge the stored value is a string,
                                    // even if the first value was of another type.
                                    m_Hashtable[index].Remove(key);
                                    m_Hashtable[index].Add(key, old + "," + ne.ToString());
                                }
                                // Returns true even when nothing changed because the value was
                                // already in the list.
                                return true;
                            }
                        }
                        else
                        {
                            // A new key stores the value object as given; it is turned into a
                            // string only when a later Add merges into it.
                            m_Hashtable[index].Add(key, value);
                            return true;
                        }                        
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Deletes the key from its bucket if present; an empty, null or unknown key is silently
        /// ignored.
        /// </summary>
        public void Remove(String key)
        {
            try
            {
                int index = GetIndexOfKey(key);
                if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
                {
                    if (m_Hashtable[index] != null)
                    {
                        m_Hashtable[index].Remove(key);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Collects the values stored under the upper-case, lower-case and title-case forms of key
        /// and joins them with spilt. The bucket comes from the original key, and the key exactly
        /// as given is looked up only if it equals one of those three forms.
        /// </summary>
        public object GetSpecialValue(string key, string spilt)
        {
            object value = null;
            int index = GetIndexOfKey(key);
            if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
            {
                if (m_Hashtable[index] != null)
                {
                    // value is still null at this point, so the first match always starts the
                    // result without a leading separator.
                    object oldvalue = m_Hashtable[index][key.ToUpper()];
                    if (oldvalue != null)
                    {
                        if (value == null)
                        {
                            value = oldvalue.ToString();
                        }
                        else
                        {
                            value = value.ToString() + spilt + oldvalue.ToString();
                        }
                    }
                    // The lower-case form is skipped when it equals the upper-case form (a key
                    // without cased letters), so the same entry is not appended twice.
                    oldvalue = key.ToLower() != key.ToUpper() ? m_Hashtable[index][key.ToLower()] : null;
                    if (oldvalue != null)
                    {
                        if (value == null)
                        {
                            value = oldvalue.ToString();
                        }
                        else
                        {
                            value = value.ToString() + spilt + oldvalue.ToString();
                        }
                    }
                    // Example: "abc" gives title "Abc", which differs from "ABC" and "abc" and is
                    // looked up. A one-character key gives its upper-case form, which the next
                    // check skips as already handled.
                    String title = key.Length > 1 ? key[0].ToString().ToUpper() + key.Substring(1).ToLower() : key.ToUpper();
                    if (title != key.ToUpper() && title != key.ToLower())
                    {
                        oldvalue = m_Hashtable[index][title];
                        if (oldvalue != null)
                        {
                            if (value == null)
                            {
                                value = oldvalue.ToString();
                            }
                            else
                            {
                                value = value.ToString() + spilt + oldvalue.ToString();
                            }
                        }
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Exact, case-sensitive lookup of key in its bucket; returns null when the key is missing
        /// or the bucket does not exist. A null key throws, since nothing here catches.
        /// </summary>
        public object GetValue(String key)
        {
            int index = GetIndexOfKey(key);
            if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
            {
                if (m_Hashtable[index] != null)
                {
                    return m_Hashtable[index][key];
                }
            }
            return null;            
        }
        /// <summary>
        /// Scans the keys of every bucket for ones containing key as a substring, case-sensitive
        /// when searchMatch is true and otherwise compared in upper case, and joins their values
        /// with commas. Returns null instead of an empty string when nothing matches; an empty key
        /// matches every key.
        /// </summary>
        public Object ContainValue(String key, Boolean searchMatch)
        {
            String result = "";
            //value of hashtable
            for (int i = 0; i < (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE + 1; ++i)
            {
                if (m_Hashtable[i] != null)
                {
                    foreach(Object o in m_Hashtable[i].Keys)
                    {
                        if (o != null)
                        {
                            if (searchMatch?o.ToString().Contains(key) : o.ToString().ToUpper().Contains(key.ToUpper()))
                            {
                                // The value is fetched again by the key's string form, so only
                                // entries whose key is a string are found this way.
                                object value = m_Hashtable[i][o.ToString()];
                                if (value != null)
                                {
                                    result = (result.Length > 0? result + "," : "") + value.ToString();
                                }
                            }
                        }
                    }
                }
            }
            return result.Length > 0 ? result : null;
        }
        /// <summary>
        /// Returns the live Keys collection of the bucket that key falls into; key only selects the
        /// bucket and need not be stored. A fresh empty list is returned when there is no such
        /// bucket.
        /// </summary>
        public System.Collections.ICollection GetKeys(String key)
        {
            int index = GetIndexOfKey(key);
            if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
            {
                if (m_Hashtable[index] != null)
                {
                    return m_Hashtable[index].Keys;
                }
            }
            return new List<object>();
        }
        /// <summary>
        /// Like GetKeys, but returns the bucket's live Values collection.
        /// </summary>
        public System.Collections.ICollection GetValues(String key)
        {
            int index = GetIndexOfKey(key);
            if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
            {
                if (m_Hashtable[index] != null)
                {
                    return m_Hashtable[index].Values;
                }
            }
            return new System.Collections.Generic.List<object>();
        }
        /// <summary>
        /// The bucket is chosen from the file name without its directory. Returns true when that
        /// name maps to a valid index, even if the bucket is null and nothing is written; returns
        /// false on an invalid name or any I/O or serialization exception.
        /// </summary>
        public Boolean WriteHashTableIntoFile(String fileName)
        {
            try
            {
                String name = Path.GetFileName(fileName);
                int index = GetIndexOfKey(name);

                if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
                {
                    if (m_Hashtable[index] != null)
                    {
                        // OpenOrCreate leaves an existing file in place, and the stream is closed
                        // in the finally block even when serialization throws.
                        FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
                        try
                        {
                            BinaryFormatter bf = new BinaryFormatter(); 
                            bf.Serialize(fs,m_Hashtable[index]);             
                        }
                        finally
                        {
                            fs.Close();
                        }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// With all set, the whole bucket array is serialized into fileName. Otherwise the file
        /// name is used as a String.Format template and each non-null bucket goes to its own file.
        /// Any exception makes the method return false.
        /// </summary>
        public Boolean WriteAllHashTableIntoFile(String fileName, Boolean all)
        {
            try
            {
                if (all)
                {
                    FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
                    try
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Serialize(fs, m_Hashtable); 
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
                else
                {
                    String name = Path.GetFileName(fileName);
                    // Removes the backslash and file name to get the directory, so fileName must
                    // use backslash separators for the per-bucket paths to be built correctly.
                    String filepath = fileName.Replace("\\" + name, "");
                    for (int i = 0; i <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE; ++i)
                    {
                        // Example: a template name "dic_{0}.dat" with index ELSE gives
                        // "dic_ELSE.dat" in the same directory; a name without {0} would give the
                        // same path for every bucket.
                        String path = filepath + "\\" + String.Format(name, ((TypeAndStore.DIC_HASH_CHARACTER)i).ToString());
                        if (m_Hashtable[i] == null) continue;

                        FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
                        try
                        {
                            BinaryFormatter bf = new BinaryFormatter();
                            bf.Serialize(fs, m_Hashtable[i]); 
                        }
                        finally
                        {
                            fs.Close();
                        }
                    }
                }
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Loads either the whole bucket array (all) or a single bucket chosen by name from
        /// fileName. Returns false when the file does not exist, name gives no valid index, or any
        /// exception occurs.
        /// </summary>
        public Boolean ReadHashTableFromFile(String fileName, String name, Boolean clear, Boolean all)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    if (all)
                    {
                        FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                        try
                        {
                            BinaryFormatter bf = new BinaryFormatter();
                            bf.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            // Replaces the whole array with the deserialized one, dropping all
                            // buckets held before.
                            m_Hashtable = (Hashtable[])bf.Deserialize(fs);  
                        }
                        finally
                        {
                            fs.Close();
                        }
                        return true;
                    }
                    else
                    {
                        // Unlike the two-argument overload, the bucket comes from the separate
                        // name argument, so the file can be named freely.
                        int index = GetIndexOfKey(name);
                        if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
                        {
                            if (clear)
                            {
                                // The bucket is set to null before reading, so if deserialization
                                // throws it is left null rather than holding its old contents.
                                if (m_Hashtable[index] != null)
                                {
                                    m_Hashtable[index].Clear();
                                    m_Hashtable[index] = null;
                                }
                                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                                try
                                {
                                    BinaryFormatter bf = new BinaryFormatter();
                                    bf.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                                    m_Hashtable[index] = (Hashtable)bf.Deserialize(fs);
                                }
                                finally
                                {
                                    fs.Close();
                                }
                            }
                            else
                            {
                                // Without clear, an existing bucket wins and the file is not read
                                // at all, yet the method still returns true.
                                if (m_Hashtable[index] == null)
                                {
                                    FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                                    try
                                    {
                                        BinaryFormatter bf = new BinaryFormatter();
                                        bf.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                                        m_Hashtable[index] = (Hashtable)bf.Deserialize(fs);
                                    }
                                    finally
                                    {
                                        fs.Close();
                                    }
                                }
                            }
                            return true;
                        }
                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Same as the single-bucket path of the four-argument overload, but the bucket is chosen
        /// from the file's own name, so the file must be named by the same rule as its keys.
        /// </summary>
        public Boolean ReadHashTableFromFile(String fileName, Boolean clear)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    String name = Path.GetFileName(fileName);
                    int index = GetIndexOfKey(name);
                    if (index >= 0 && index <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE)
                    {
                        if (clear)
                        {
                            if (m_Hashtable[index] != null)
                            {
                                m_Hashtable[index].Clear();
                                m_Hashtable[index] = null;
                            }
                            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                            try
                            {
                                BinaryFormatter bf = new BinaryFormatter();
                                bf.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                                m_Hashtable[index] = (Hashtable)bf.Deserialize(fs);
                            }
                            finally
                            {
                                fs.Close();
                            }
                        }
                        else
                        {
                            if (m_Hashtable[index] == null)
                            {
                                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                                try
                                {
                                    BinaryFormatter bf = new BinaryFormatter();
                                    bf.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                                    m_Hashtable[index] = (Hashtable)bf.Deserialize(fs);  
                                }
                                finally
                                {
                                    fs.Close();
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Reverses WriteAllHashTableIntoFile using the same all flag and file-name template.
        /// Per-bucket files that are missing are skipped, and those buckets keep their contents.
        /// </summary>
        public Boolean ReadAllHashTableFromFile(String fileName, Boolean all)
        {
            try
            {
                if (all)
                {
                    // This branch does not check File.Exists, so a missing file throws, is caught
                    // below, and the method returns false.
                    FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    try
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                        m_Hashtable = (Hashtable[])bf.Deserialize(fs);
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
                else
                {
                    String name = Path.GetFileName(fileName);
                    String filepath = fileName.Replace("\\" + name, "");
                    for (int i = 0; i <= (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE; ++i)
                    {
                        String path = filepath + "\\" + String.Format(name, ((TypeAndStore.DIC_HASH_CHARACTER)i).ToString());
                        if (!File.Exists(path)) continue;
                        // An existing bucket is discarded before its file is read, so a failed
                        // read leaves it null and the method returns false with earlier buckets
                        // already replaced.
                        if (m_Hashtable[i] != null)
                        {
                            m_Hashtable[i].Clear();
                            m_Hashtable[i] = null;
                        }
                        
                        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                        try
                        {
                            BinaryFormatter bf = new BinaryFormatter();
                            bf.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            m_Hashtable[i] =(Hashtable) bf.Deserialize(fs);                            
                        }
                        finally
                        {
                            fs.Close();
                        }
                    }
                }
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Compute hash value of plainText
        /// </summary>
        /// <param name="plainText">text input</param>
        /// <param name="hashAlgorithmType">hash algorithm</param>
        /// <param name="saltBytes">Salt bytes</param>
        /// <returns>return hash value</returns>
        public String ComputeHash(String plainText, TypeAndStore.HASH_ALGORITHM_TYPE hashAlgorithmType, byte[] saltBytes)
        {
            // HASH_ALGORITHM_TYPE.NONE skips hashing and returns this empty string.
            String hashtext = "";
            if (hashAlgorithmType != TypeAndStore.HASH_ALGORITHM_TYPE.NONE)
            {
                // A null salt means a new one is made. An empty but non-null array, which
                // VerifyHash passes when the stored value holds no salt, is used as-is.
                if (saltBytes == null)
                {
                    int minSaltSize = 4;
                    int maxSaltSize = 8;
                    Random generator = new Random();
                    // Random.Next excludes its upper bound, so the salt length is 4 to 7 bytes,
                    // filled with non-zero random bytes.
                    int saltSize = generator.Next(minSaltSize, maxSaltSize);
                    saltBytes = new byte[saltSize];
                    RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
                    rng.GetNonZeroBytes(saltBytes);
                }

                // ASCIIEncoding.UTF8 is the inherited Encoding.UTF8, so the text is encoded as
                // UTF-8; a null plainText throws here.
                byte[] plainTextBytes = ASCIIEncoding.UTF8.GetBytes(plainText);
                byte[] plainTextWithSaltBytes = new byte[plainTextBytes.Length + saltBytes.Length];
                for (int i = 0; i < plainTextBytes.Length; ++i)
                {
                    plainTextWithSaltBytes[i] = plainTextBytes[i];
                }
                for (int i = 0; i < saltBytes.Length; ++i)
                {
                    plainTextWithSaltBytes[plainTextBytes.Length + i] = saltBytes[i];
                }

                // Any algorithm value not listed falls back to MD5, and VerifyHash uses 128 bits
                // for the same fallback so the two stay in step.
                HashAlgorithm hash = null;
                switch (hashAlgorithmType)
                {
                    case TypeAndStore.HASH_ALGORITHM_TYPE.SHA1:
                        {
                            hash = new SHA1Managed();                            
                            break;
                        }
                    case TypeAndStore.HASH_ALGORITHM_TYPE.SHA256:
                        {
                            hash = new SHA256Managed();                            
                            break;
                        }
                    case TypeAndStore.HASH_ALGORITHM_TYPE.SHA384:
                        {
                            hash = new SHA384Managed();                            
                            break;
                        }
                    case TypeAndStore.HASH_ALGORITHM_TYPE.SHA512:
                        {
                            hash = new SHA512Managed();                            
                            break;
                        }
                    case TypeAndStore.HASH_ALGORITHM_TYPE.MD5:
                        {
                            hash = new MD5CryptoServiceProvider();                            
                            break;
                        }
                    default:
                        {
                            hash = new MD5CryptoServiceProvider();                            
                            break;
                        }

                }

                // Compute hash value of our plain text with appended salt.
                byte[] hashBytes = hash.ComputeHash(plainTextWithSaltBytes);

                // Create array which will hold hash and original salt bytes. 
                byte[] hashWithSaltBytes = new byte[hashBytes.Length + saltBytes.Length];

                // Copy hash bytes into resulting array.
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // The output layout is hash bytes followed by salt bytes; VerifyHash depends
                    // on this order to split the salt back out.
                    hashWithSaltBytes[i] = hashBytes[i];
                }

                // Append salt bytes to the result.
                for (int i = 0; i < saltBytes.Length; i++)
                {
                    hashWithSaltBytes[hashBytes.Length + i] = saltBytes[i];
                }

                // Convert result into a base64-encoded string.
                hashtext = Convert.ToBase64String(hashWithSaltBytes);                
            }
            return hashtext;
        }
        /// <summary>
        /// Splits the salt off the end of hashValue, recomputes the hash of plainText with that
        /// salt and compares the two Base64 strings. NONE returns false, and a hashValue that is
        /// not valid Base64 throws FormatException, since nothing here catches it.
        /// </summary>
        public Boolean VerifyHash(String plainText, TypeAndStore.HASH_ALGORITHM_TYPE hashAlgorithmType, String hashValue)
        {
            if (hashAlgorithmType != TypeAndStore.HASH_ALGORITHM_TYPE.NONE)
            {
                byte[] hashWithSaltBytes = Convert.FromBase64String(hashValue);
                int hashSizeInBits;
                switch (hashAlgorithmType)
                {
                    case TypeAndStore.HASH_ALGORITHM_TYPE.SHA1:
                        {
                            // These sizes must match the output lengths of the algorithms chosen
                            // in ComputeHash, or the salt would be cut at the wrong offset.
                            hashSizeInBits = 160;                            
                            break;
                        }
                    case TypeAndStore.HASH_ALGORITHM_TYPE.SHA256:
                        {
                            hashSizeInBits = 256;
                            break;
                        }
                    case TypeAndStore.HASH_ALGORITHM_TYPE.SHA384:
                        {
                            hashSizeInBits = 384;
                            break;
                        }
                    case TypeAndStore.HASH_ALGORITHM_TYPE.SHA512:
                        {
                            hashSizeInBits = 512;
                            break;
                        }
                    case TypeAndStore.HASH_ALGORITHM_TYPE.MD5:
                        {
                            hashSizeInBits = 128;
                            break;
                        }
                    default:
                        {
                            hashSizeInBits = 128;
                            break;
                        }

                }
                // Example: SHA1 gives 20 bytes, so a 28-byte decoded value yields an 8-byte salt.
                int hashSizeInBytes = hashSizeInBits / 8;

                // Make sure that the specified hash value is long enough.
                if (hashWithSaltBytes.Length < hashSizeInBytes)
                {
                    // A value exactly as long as the hash gives an empty salt, which ComputeHash
                    // uses as-is instead of generating a new one.
                    return false;
                }

                // Allocate array to hold original salt bytes retrieved from hash.
                byte[] saltBytes = new byte[hashWithSaltBytes.Length - hashSizeInBytes];

                // Copy salt from the end of the hash to the new array.
                for (int i = 0; i < saltBytes.Length; i++)
                {
                    saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];
                }

                // Compute a new hash string.
                string expectedHashString = ComputeHash(plainText, hashAlgorithmType, saltBytes);

                // If the computed hash matches the specified hash,
                // the plain text value must be correct.                
                return (hashValue == expectedHashString);
            }
            return false;
        }
        /// <summary>
        /// Maps a key to its bucket: -1 for an empty key, ELSE for "ELSE" or keys starting with
        /// "ELSE_", 0 to 25 for a first character 'A' to 'Z' as returned by
        /// Functions.GetFirstCharcter, and ELSE for anything else. A null key throws on Length.
        /// </summary>
        private int GetIndexOfKey(String key)
        {
            if (key.Length > 0)
            {                
                if (key == TypeAndStore.DIC_HASH_CHARACTER.ELSE.ToString() || key.StartsWith(TypeAndStore.DIC_HASH_CHARACTER.ELSE.ToString() + "_"))
                {
                    return (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE;
                }
                String temp = Functions.GetFirstCharcter(key);
                if (temp.Length > 0)
                {
                    char firstChar = temp[0];
                    if (firstChar >= 'A' && firstChar <= 'Z')
                    {
                        // Example: a first character of 'C' gives 'C' - 'A' = 2.
                        return firstChar-'A';
                    }
                    // Characters outside 'A' to 'Z', lower case included, all share the ELSE
                    // bucket.
                    return (int)TypeAndStore.DIC_HASH_CHARACTER.ELSE;
                }                    
            }
            // A non-empty key for which GetFirstCharcter returns an empty string also ends here
            // with -1, which every caller treats as an invalid key.
            return -1;
        }
        #endregion
    }
    /// <summary>
    /// Holds Vietnamese user-interface text as constants; {0} and {1} are String.Format
    /// placeholders, and CHECK_NAME_EMPTY_MESSAGE uses {0} twice, so one argument fills both
    /// places.
    /// </summary>
    class ResourceStore
    {
        public const String CHECK_NAME_EMPTY_MESSAGE = "Xin nhập lại {0}. {0} đang để trống.";
        /// <summary>
        /// Takes two arguments: {0} for the checked name and {1} for the list of special
        /// characters, shown after a line break.
        /// </summary>
        public const String CHECK_NAME_SPECIAL_MESSAGE = "{0} chứa một trong các ký tự đặc biệt sau:\n {1}.";
        public const String EXIT_FULL_SCREEN_MESSAGE = "Kết Thúc Mở Rộng Cửa Sổ";
        public const String FULL_SCREEN_MESSAGE = "Mở Rộng Cửa Sổ";
        public const String DELETE_NOTE_CAPTION = "Ghi Chú Riêng";
        public const String DELETE_NOTE_MESSAGE = "Bạn có muốn xóa ghi chú này không?";
        public const String ALL = "Tất Cả";
        public const String NONE = "(Không Chọn)";
        public const String CHECK_ALL = "Chọn Tất Cả";
        public const String UNCHECK_ALL = "Hủy Tất Cả";
        public const String CHECK_ALL_TAG = "Chọn Tất Cả Thẻ Ghi Nhớ";
        public const String UNCHECK_ALL_TAG = "Hủy Tất Cả Thẻ Ghi Nhớ";
        /// <summary>
        /// {0} takes the name of the item that a double-click opens.
        /// </summary>
        public const String DOUBLE_CLICK = "Nhấp đôi chuột để mở {0}";
    }
}
