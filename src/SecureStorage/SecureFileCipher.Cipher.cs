/*
 * Gathers hardware details through WMI into a serializable report, encrypts short values with DES,
 * and builds and checks segmented keys. CollectSystemInfoReport fills a SystemInfoReport,
 * CollectSystemInfo serializes it with BinaryFormatter, and GetDigitString turns those bytes into
 * text. The Encode and Decode pairs, the Base64 helpers and KeyTextCipher all go through
 * EncryptStreamWithKey or DecryptStreamWithKey and then RunTransform. KeyGenerator shares static
 * state: KeyTextCipher must be initialized before it encrypts, and gJcxJLgMKK refreshes the
 * segment fields that ValidateKey compares against.
 */
using System;
using System.Linq;
using System.Management;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;



namespace SecureStorage
{
    sealed partial class SecureFileCipher
    {
        /// <summary>
        /// Runs three WMI lookups in a fixed order, each in its own try, so one failing lookup only
        /// drops its own entry. Every null property value is recorded as the string at index 1010,
        /// which is also passed as each value's placeholder.
        /// </summary>
        internal static SystemInfoReport CollectSystemInfoReport()
        {
            SystemInfoReport report = new SystemInfoReport();


            // These two locals are reused by the first, second and fallback lookups, so each
            // lookup overwrites the previous one's class and results.
            ManagementObjectCollection ManObjReturn = null;
            ManagementClass ManClass = null;

            SystemInfoEntry entry;

            // If reading any of the three properties throws, for example because the class lacks
            // one of them, the catch drops the whole entry and the report simply has one entry
            // fewer.
            try
            {
                ManClass = new ManagementClass(AppResources.StringTable.L3hoFlcqP6(910));
                ManObjReturn = ManClass.GetInstances();

                foreach (ManagementObject ManObj in ManObjReturn)
                {
                    entry = new SystemInfoEntry(AppResources.StringTable.L3hoFlcqP6(934));
                    if (ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(946)].Value != null)
                    {
                        entry.AddValue(AppResources.StringTable.L3hoFlcqP6(946), ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(946)].Value.ToString(), AppResources.StringTable.L3hoFlcqP6(1010));
                    }
                    else
                    {
                        entry.AddValue(AppResources.StringTable.L3hoFlcqP6(946), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                    }
                    if (ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(974)].Value != null)
                    {
                        entry.AddValue(AppResources.StringTable.L3hoFlcqP6(974), ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(974)].Value.ToString(), AppResources.StringTable.L3hoFlcqP6(1010));
                    }
                    else
                    {
                        entry.AddValue(AppResources.StringTable.L3hoFlcqP6(974), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                    }
                    if (ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(992)].Value != null)
                    {
                        entry.AddValue(AppResources.StringTable.L3hoFlcqP6(992), ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(992)].Value.ToString(), AppResources.StringTable.L3hoFlcqP6(1010));
                    }
                    else
                    {
                        entry.AddValue(AppResources.StringTable.L3hoFlcqP6(992), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                    }

                    report.Entries().AddEntry(entry);
                    // The break keeps only the first instance, so the report holds at most one
                    // entry per lookup even when WMI returns several.
                    break;
                }
            }
            catch { }
            // The second lookup records only the single property at index 946, under its own entry
            // name.
            try
            {

                ManClass = new ManagementClass(AppResources.StringTable.L3hoFlcqP6(1030));
                ManObjReturn = ManClass.GetInstances();

                foreach (ManagementObject ManObj in ManObjReturn)
                {
                    entry = new SystemInfoEntry(AppResources.StringTable.L3hoFlcqP6(1064));
                    if (ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(946)].Value != null)
                    {
                        entry.AddValue(AppResources.StringTable.L3hoFlcqP6(946), ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(946)].Value.ToString(), AppResources.StringTable.L3hoFlcqP6(1010));
                    }
                    else
                    {
                        entry.AddValue(AppResources.StringTable.L3hoFlcqP6(946), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                    }

                    report.Entries().AddEntry(entry);
                    break;
                }
            }
            catch { }
            // This lookup uses a query searcher instead of a ManagementClass. Its catch below is
            // the only place in this method with a fallback lookup.
            try
            {
                ManagementObjectCollection mbsList = new ManagementObjectSearcher(AppResources.StringTable.L3hoFlcqP6(1078)).Get();
                string Manufacturer = AppResources.StringTable.L3hoFlcqP6(1010);
                string Product = AppResources.StringTable.L3hoFlcqP6(1010);
                string Serial = AppResources.StringTable.L3hoFlcqP6(1010);
                foreach (ManagementObject mo in mbsList.OfType<ManagementObject>())
                {
                    // Each property read has its own try, so a missing property or a null value
                    // keeps the default set above instead of ending the loop. Calling ToString on
                    // a null value throws NullReferenceException, and that is caught here.
                    try
                    {
                        Manufacturer = mo[AppResources.StringTable.L3hoFlcqP6(1200)].ToString();
                    }
                    catch { }
                    try
                    {
                        Product = mo[AppResources.StringTable.L3hoFlcqP6(1226)].ToString();
                    }
                    catch { }
                    // Both the success path and the catch break, so only the first object is ever
                    // read, whether or not its serial read works.
                    try
                    {
                        Serial = mo[AppResources.StringTable.L3hoFlcqP6(946)].ToString();
                        break;
                    }
                    catch { break; }

                }
                // The entry is still built when the query returns no objects. In that case all
                // three values keep their defaults.
                SystemInfoEntry boardEntry = new SystemInfoEntry(AppResources.StringTable.L3hoFlcqP6(1238));
                if (Serial != null)
                {
                    boardEntry.AddValue(AppResources.StringTable.L3hoFlcqP6(946), Serial, AppResources.StringTable.L3hoFlcqP6(1010));
                }
                else
                {
                    boardEntry.AddValue(AppResources.StringTable.L3hoFlcqP6(946), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                }
                if (Product != null)
                {
                    boardEntry.AddValue(AppResources.StringTable.L3hoFlcqP6(1226), Product, AppResources.StringTable.L3hoFlcqP6(1010));
                }
                else
                {
                    boardEntry.AddValue(AppResources.StringTable.L3hoFlcqP6(1226), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                }
                if (Manufacturer != null)
                {
                    boardEntry.AddValue(AppResources.StringTable.L3hoFlcqP6(1200), Manufacturer, AppResources.StringTable.L3hoFlcqP6(1010));
                }
                else
                {
                    boardEntry.AddValue(AppResources.StringTable.L3hoFlcqP6(1200), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                }

                report.Entries().AddEntry(boardEntry);
            }
            catch
            {

                // Only reached when the searcher path throws outside its inner tries, for example
                // when Get() fails. It writes the same entry name and the same property order, so
                // the report's shape does not depend on which path ran.
                try
                {

                    ManClass = new ManagementClass(AppResources.StringTable.L3hoFlcqP6(1260));
                    ManObjReturn = ManClass.GetInstances();

                    foreach (ManagementObject ManObj in ManObjReturn)
                    {
                        entry = new SystemInfoEntry(AppResources.StringTable.L3hoFlcqP6(1238));
                        if (ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(946)].Value != null)
                        {
                            entry.AddValue(AppResources.StringTable.L3hoFlcqP6(946), ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(946)].Value.ToString(), AppResources.StringTable.L3hoFlcqP6(1010));
                        }
                        else
                        {
                            entry.AddValue(AppResources.StringTable.L3hoFlcqP6(946), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                        }
                        if (ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(1226)].Value != null)
                        {
                            entry.AddValue(AppResources.StringTable.L3hoFlcqP6(1226), ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(1226)].Value.ToString(), AppResources.StringTable.L3hoFlcqP6(1010));
                        }
                        else
                        {
                            entry.AddValue(AppResources.StringTable.L3hoFlcqP6(1226), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                        }
                        if (ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(1200)].Value != null)
                        {
                            entry.AddValue(AppResources.StringTable.L3hoFlcqP6(1200), ManObj.Properties[AppResources.StringTable.L3hoFlcqP6(1200)].Value.ToString(), AppResources.StringTable.L3hoFlcqP6(1010));
                        }
                        else
                        {
                            entry.AddValue(AppResources.StringTable.L3hoFlcqP6(1200), AppResources.StringTable.L3hoFlcqP6(1010), AppResources.StringTable.L3hoFlcqP6(1010));
                        }

                        report.Entries().AddEntry(entry);
                        break;
                    }
                }
                catch
                {
                }
            }

            // WMI failures never escape this method. The report can hold anywhere from zero to
            // three entries.
            return report;
        }

        /// <summary>
        /// The report of CollectSystemInfoReport, serialized with BinaryFormatter.
        /// </summary>
        internal byte[] CollectSystemInfo()
        {
            // BinaryFormatter writes the private field names and values of the report, the list
            // and each entry. Renaming those fields, or reordering what is collected, changes the
            // bytes and so changes GetDigitString's text.
            MemoryStream m = new MemoryStream();
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(m, CollectSystemInfoReport());
            return m.ToArray();
        }
        /// <summary>
        /// Collects and serializes the hardware report again on every call, then formats each byte
        /// with the format at index 2036. The result is the same text BytesToDigits would give for
        /// those bytes.
        /// </summary>
        public string GetDigitString()
        {
            byte[] bytes = this.CollectSystemInfo();
            string Temp = AppResources.StringTable.L3hoFlcqP6(1010);
            for (int i = 0; i < bytes.Length; i++)
            {
                Temp += bytes[i].ToString(AppResources.StringTable.L3hoFlcqP6(2036));
            }

            return Temp;
        }

        /// <summary>
        /// The year's text from the format at index 2044 must be at least four characters long, and
        /// each half must parse as a byte. For example, if the year is written as "2024", the bytes
        /// are 20 and 24, followed by the month and day. With PKCS7 padding, those 4 bytes encrypt
        /// to one 8-byte block.
        /// </summary>
        public static string EncodeDate(DateTime d)
        {
            byte[] dates = new byte[4];
            dates[0] = Convert.ToByte(d.Year.ToString(AppResources.StringTable.L3hoFlcqP6(2044)).Substring(0, 2));
            dates[1] = Convert.ToByte(d.Year.ToString(AppResources.StringTable.L3hoFlcqP6(2044)).Substring(2, 2));
            dates[2] = Convert.ToByte(d.Month);
            dates[3] = Convert.ToByte(d.Day);

            return EncodeBytes(dates);
        }

        /// <summary>
        /// Reads the string three characters at a time, each group parsed as one byte. Characters
        /// left over after the last full group are ignored: 25 characters give 8 bytes. A group
        /// above 255, or one that is not a number, throws.
        /// </summary>
        public static DateTime DecodeDate(string d)
        {
            byte[] dates = new byte[d.Length / 3];
            for (int i = 0; i < d.Length / 3; i++)
            {
                dates[i] = Convert.ToByte(d.Substring(i * 3, 3));
            }
            System.IO.MemoryStream m = new System.IO.MemoryStream();
            m.Write(dates, 0, dates.Length);
            m.Position = 0;
            SecureFileCipher desCrypto = new SecureFileCipher();
            dates = desCrypto.DecryptStream(m, true);

            // The year is rebuilt by writing the first two decrypted bytes as text with the format
            // at index 2052, joining them and parsing the result. The third and fourth bytes
            // become the month and day, and DateTime throws if they are out of range.
            return new DateTime(Convert.ToInt32(dates[0].ToString(AppResources.StringTable.L3hoFlcqP6(2052)) + dates[1].ToString(AppResources.StringTable.L3hoFlcqP6(2052))), dates[2], dates[3]);
        }
        /// <summary>
        /// เอา byte string ที่เป็น ascii ไปแปลง มันจะแทนค่า เป็น ascii string array
        /// </summary>
        public static string BytesToDigits(byte[] bytes)
        {
            // An empty array returns the index 1010 string unchanged. Otherwise each byte's
            // formatted text is appended in order.
            string Temp = AppResources.StringTable.L3hoFlcqP6(1010);
            for (int i = 0; i < bytes.Length; i++)
            {
                Temp += bytes[i].ToString(AppResources.StringTable.L3hoFlcqP6(2036));
            }

            return Temp;
        }

        /// <summary>
        /// เอา ascii byte array ไปแปลง เป็น 0,1,2,3 string
        /// </summary>
        public static string EncodeBytes(byte[] d)
        {
            // Encrypts with the built-in key. Because of padding, n input bytes become (n / 8 + 1)
            // * 8 bytes, and those bytes are then written out by BytesToDigits.
            System.IO.MemoryStream m = new System.IO.MemoryStream();
            m.Write(d, 0, d.Length);
            m.Position = 0;
            SecureFileCipher desCrypto = new SecureFileCipher();
            return BytesToDigits(desCrypto.EncryptStream(m, true));
        }

        /// <summary>
        /// Each character must be at most 255, or Convert.ToByte throws OverflowException. The key
        /// must be a valid 8-byte DES key. Unlike EncryptToBase64, the Base64 of the ciphertext is
        /// passed on to ComputeSha256Base64 instead of being returned.
        /// </summary>
        public static string EncryptToText(string d, byte[] key)
        {
            byte[] bytes = new byte[d.Length];
            for (int i = 0; i < d.Length; i++)
            {
                bytes[i] = Convert.ToByte(d[i]);
            }
            System.IO.MemoryStream m = new System.IO.MemoryStream();
            m.Write(bytes, 0, bytes.Length);
            m.Position = 0;
            SecureFileCipher desCrypto = new SecureFileCipher();
            bytes = desCrypto.EncryptStreamWithKey(m, key, true);

            return ComputeSha256Base64(Convert.ToBase64String(bytes));
        }

        /// <summary>
        /// Uses the same conversion from characters to bytes as EncryptToText, one byte per
        /// character. DecryptFromBase64 with the same key turns the result back into text.
        /// </summary>
        public static string EncryptToBase64(string d, byte[] key)
        {
            byte[] bytes = new byte[d.Length];
            for (int i = 0; i < d.Length; i++)
            {
                bytes[i] = Convert.ToByte(d[i]);
            }
            System.IO.MemoryStream m = new System.IO.MemoryStream();
            m.Write(bytes, 0, bytes.Length);
            m.Position = 0;
            SecureFileCipher desCrypto = new SecureFileCipher();
            bytes = desCrypto.EncryptStreamWithKey(m, key, true);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// The key must be the same one used by EncryptToBase64. A wrong key or damaged input may
        /// throw a CryptographicException when the padding is checked.
        /// </summary>
        public static string DecryptFromBase64(string d, byte[] key)
        {
            byte[] bytes = Convert.FromBase64String(d);
            System.IO.MemoryStream m = new System.IO.MemoryStream();
            m.Write(bytes, 0, bytes.Length);
            m.Position = 0;
            SecureFileCipher desCrypto = new SecureFileCipher();
            byte[] rBytes = desCrypto.DecryptStreamWithKey(m, key, true);

            string rDed = AppResources.StringTable.L3hoFlcqP6(1010);
            for (int i = 0; i < rBytes.Length; i++)
            {
                // Casting each byte to char maps 0 to 255 onto the same character codes. This
                // undoes the Convert.ToByte(char) step in EncryptToBase64, so any text whose
                // characters are all at most 255 comes back unchanged.
                rDed += (char)rBytes[i];
            }
            return rDed;
        }


        /// <summary>
        /// แปลงเป็น ascii array
        /// </summary>
        public static string EncodeText(string d)
        {
            // A character above 255 throws OverflowException. The bytes then take the same
            // encryption and digit path as EncodeDate.
            byte[] dates = new byte[d.Length];
            for (int i = 0; i < d.Length; i++)
            {
                dates[i] = Convert.ToByte(d[i]);
            }

            return EncodeBytes(dates);
        }

        /// <summary>
        /// แปลงกลับแบบ string
        /// </summary>
        public static string DecodeText(string d)
        {
            // This is the inverse of EncodeText. It parses the same three-character groups as
            // DecodeDate and decrypts them with the built-in key.
            byte[] dates = new byte[d.Length / 3];
            for (int i = 0; i < d.Length / 3; i++)
            {
                dates[i] = Convert.ToByte(d.Substring(i * 3, 3));
            }
            System.IO.MemoryStream m = new System.IO.MemoryStream();
            m.Write(dates, 0, dates.Length);
            m.Position = 0;
            SecureFileCipher desCrypto = new SecureFileCipher();
            dates = desCrypto.DecryptStream(m, true);

            string tempD = AppResources.StringTable.L3hoFlcqP6(1010);
            for (int i = 0; i < dates.Length; i++)
            {
                // Convert.ToChar(byte) gives the same character as a cast, so this mirrors the
                // character-to-byte step in EncodeText.
                tempD += System.Convert.ToChar(dates[i]);
            }

            return tempD;
        }

        /// <summary>
        /// The built-in key of EncryptStream and DecryptStream.
        /// </summary>
        private static byte[] BuiltInKey = new byte[] { 0x44, 0x53, 0xDD, 0x0C, 0x79, 0x98, 0xBC, 0x5B };

        /// <summary>
        /// Every caller that relies on the built-in key, including the Encode and Decode pairs and
        /// KeyTextCipher, goes through this method or DecryptStream. Changing BuiltInKey makes all
        /// earlier encoded strings unreadable.
        /// </summary>
        internal byte[] EncryptStream(Stream input, bool closeInput)
        {
            return EncryptStreamWithKey(input, BuiltInKey, closeInput);
        }

        internal byte[] DecryptStream(Stream input, bool closeInput)
        {
            return DecryptStreamWithKey(input, BuiltInKey, closeInput);
        }

        /// <summary>
        /// Encrypts the stream's bytes with DES in CBC mode and PKCS7 padding, the 8-byte key
        /// serving as both key and IV. closeInput closes the input once its bytes are read.
        /// </summary>
        internal byte[] EncryptStreamWithKey(Stream input, byte[] key, bool closeInput)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                return RunTransform(input, des.CreateEncryptor(key, key), closeInput);
            }
        }

        /// <summary>
        /// This mirrors EncryptStreamWithKey with a decryptor. The key bytes serve as both key and
        /// IV, so only the exact key used to encrypt will decrypt.
        /// </summary>
        internal byte[] DecryptStreamWithKey(Stream input, byte[] key, bool closeInput)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                return RunTransform(input, des.CreateDecryptor(key, key), closeInput);
            }
        }

        /// <summary>
        /// Reads the input from its current position to its end. That is why every caller sets
        /// Position to 0 after writing into its MemoryStream.
        /// </summary>
        private static byte[] RunTransform(Stream input, ICryptoTransform transform, bool closeInput)
        {
            MemoryStream output = new MemoryStream();
            // Disposing the CryptoStream flushes the final block, which writes the padding during
            // encryption and strips it during decryption. The output must therefore be read only
            // after this using block ends.
            using (CryptoStream cs = new CryptoStream(output, transform, CryptoStreamMode.Write))
            {
                input.CopyTo(cs);
            }
            if (closeInput) input.Close();
            // Disposing the CryptoStream also closes the output MemoryStream, but ToArray still
            // returns its contents after it is closed.
            return output.ToArray();
        }


        internal partial class KeyGenerator
        {
            internal static string Delimiter;
            internal static bool UpperCaseKeys = false;
            internal static bool CheckSegmentOne = false;
            internal static bool CheckSegmentTwo = false;
            internal static bool CheckSegmentThree = false;

            internal static string GetDefaultKey()
            {
                return AppResources.StringTable.L3hoFlcqP6(2060);
            }

            /// <summary>
            /// Joins the selected sources, hashes them, and encrypts the joined text with the
            /// built-in key. The digits of the ciphertext come first, followed by the digits of the
            /// hash, and the result is cut and grouped into five blocks of four characters.
            /// </summary>
            internal static string GenerateKeyA(bool Disk, bool Baseboard, bool Processor, bool Bios)
            {
                //ทำ Key
                string Key = JoinSourceIdsWithDevice(Disk, Baseboard, Processor, Bios);

                // The hash and the encryption both read the joined text before Key is reused below
                // as the accumulator, so these steps must stay before that assignment.
                byte[] ascii = ComputeSha256Hash(Key);

                // Initialize must run before Encrypt, or Encrypt uses a null cipher. Each call
                // creates a fresh SecureFileCipher.
                KeyTextCipher.Initialize();

                byte[] fBytes = KeyTextCipher.Encrypt(Key);

                Key = AppResources.StringTable.L3hoFlcqP6(1010);
                for (int i = 0; i < fBytes.Length; i++)
                {
                    Key += fBytes[i].ToString(AppResources.StringTable.L3hoFlcqP6(1300));
                }

                for (int i = 0; i < ascii.Length; i++)
                {
                    Key += ascii[i].ToString(AppResources.StringTable.L3hoFlcqP6(1300));
                }

                // The combined text needs at least 20 characters, or Substring throws. For
                // example, if its first 20 characters are ABCDEFGHIJKLMNOPQRST, the key becomes
                // ABCD, EFGH, IJKL, MNOP and QRST, joined by the separator at index 1294.
                Key = Key.Substring(0, 20);
                Key = Key.Substring(0, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(4, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(8, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(12, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(16, 4);


                return Key;
            }
            /// <summary>
            /// Works the same way as GenerateKeyA, except that the source text comes from
            /// JoinSourceIds.
            /// </summary>
            internal static string GenerateKeyB(bool Disk, bool Baseboard, bool Processor, bool Bios)
            {
                //ทำ Key
                string Key = JoinSourceIds(Disk, Baseboard, Processor, Bios);

                byte[] ascii = ComputeSha256Hash(Key);
                KeyTextCipher.Initialize();


                byte[] fBytes = KeyTextCipher.Encrypt(Key);

                Key = AppResources.StringTable.L3hoFlcqP6(1010);
                for (int i = 0; i < fBytes.Length; i++)
                {
                    Key += fBytes[i].ToString(AppResources.StringTable.L3hoFlcqP6(1300));
                }

                for (int i = 0; i < ascii.Length; i++)
                {
                    Key += ascii[i].ToString(AppResources.StringTable.L3hoFlcqP6(1300));
                }

                Key = Key.Substring(0, 20);
                Key = Key.Substring(0, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(4, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(8, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(12, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(16, 4);


                return Key;
            }

            /// <summary>
            /// Works the same way as GenerateKeyA, except that the source text comes from
            /// JoinSourceIdsReordered.
            /// </summary>
            internal static string GenerateKeyC(bool Disk, bool Baseboard, bool Processor, bool Bios)
            {
                //ทำ Key
                string Key = JoinSourceIdsReordered(Disk, Baseboard, Processor, Bios);

                byte[] ascii = ComputeSha256Hash(Key);

                KeyTextCipher.Initialize();


                byte[] fBytes = KeyTextCipher.Encrypt(Key);

                Key = AppResources.StringTable.L3hoFlcqP6(1010);
                for (int i = 0; i < fBytes.Length; i++)
                {
                    Key += fBytes[i].ToString(AppResources.StringTable.L3hoFlcqP6(1300));
                }

                for (int i = 0; i < ascii.Length; i++)
                {
                    Key += ascii[i].ToString(AppResources.StringTable.L3hoFlcqP6(1300));
                }

                Key = Key.Substring(0, 20);
                Key = Key.Substring(0, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(4, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(8, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(12, 4) + AppResources.StringTable.L3hoFlcqP6(1294) + Key.Substring(16, 4);


                return Key;
            }

            /// <summary>
            /// GenerateKeyD through GenerateKeyG each hand their flags to one builder. gJcxJLgMKK
            /// calls these four builders with every flag set, so their output feeds ValidateKey.
            /// </summary>
            internal static string GenerateKeyD(bool Disk, bool Baseboard, bool Processor, bool Bios)
            {
                return BuildHashedKey(Disk, Baseboard, Processor, Bios);


            }
            internal static string GenerateKeyE(bool Disk, bool Baseboard, bool Processor, bool Bios)
            {
                return BuildHashedKeyAlt(Disk, Baseboard, Processor, Bios);


            }
            internal static string GenerateKeyF(bool Disk, bool Baseboard, bool Processor, bool Bios)
            {
                return BuildHashedKeyWithIds(Disk, Baseboard, Processor, Bios);

            }
            internal static string GenerateKeyG(bool Disk, bool Baseboard, bool Processor, bool Bios)
            {
                return BuildHashedKeyWithDevice(Disk, Baseboard, Processor, Bios);

            }
            private KeyGenerator() { }

            /// <summary>
            /// These fields are written only by gJcxJLgMKK and read by ValidateKey. They are
            /// static, so concurrent validations share and overwrite them.
            /// </summary>
            static string firstSegment;
            static string thirdSegment;
            static System.Collections.ArrayList secondSegments;
            static System.Collections.ArrayList fourthSegments;
            static bool keyCheckEnabled = false;

            /// <summary>
            /// Writes R, G and B in that order with the format at index 2036. Alpha is not
            /// included.
            /// </summary>
            public static string ColorToString(Color COLOR)
            {
                return COLOR.R.ToString(AppResources.StringTable.L3hoFlcqP6(2036)) + COLOR.G.ToString(AppResources.StringTable.L3hoFlcqP6(2036)) + COLOR.B.ToString(AppResources.StringTable.L3hoFlcqP6(2036));
            }

            /// <summary>
            /// Reads characters 0 to 2, 3 to 5 and 6 to 8 as R, G and B, with alpha set to 255. It
            /// therefore undoes ColorToString only when each channel was written as exactly three
            /// characters.
            /// </summary>
            public static Color StringToColor(string COLOR_NUMBER)
            {
                return System.Drawing.Color.FromArgb(System.Convert.ToByte(COLOR_NUMBER.Substring(0, 3)), System.Convert.ToByte(COLOR_NUMBER.Substring(3, 3)), System.Convert.ToByte(COLOR_NUMBER.Substring(6, 3)));
            }

            public static void DrawIconAt(Icon ICON, System.Drawing.Graphics GRAP)
            {
                GRAP.DrawIcon(ICON, 0, 0);
            }

            /// <summary>
            /// Normalizes the key the same way the reference segments are normalized, then compares
            /// only the segments whose flags are set. Characters after position 15, such as a
            /// generated key's fifth block, are never checked.
            /// </summary>
            internal static bool ValidateKey(string Key, bool Disk, bool Baseboard, bool Processor, bool Bios)
            {
                if (Key == null) return false;
                Key = Key.ToUpper().Replace(AppResources.StringTable.L3hoFlcqP6(1294), AppResources.StringTable.L3hoFlcqP6(1010)).Trim();
                // A generated key with its separators removed has 20 characters. Anything shorter
                // than 16 cannot supply the four compared segments.
                if (Key.Length < 16) return false;


                // The reference segments are rebuilt on every call, always with all four sources,
                // whatever flags were passed in. The flags only choose which segments are
                // compared.
                gJcxJLgMKK();

                //ถ้าเช็ค Disk แล้ว key มันไม่เหมือนก็ return false    

                if (Disk && Key.Substring(0, 4) != firstSegment)
                    return false;
                // The Baseboard segment is checked by list membership, but the list holds only the
                // BuildHashedKey segment.
                if (Baseboard && !secondSegments.Contains(Key.Substring(4, 4)))
                    return false;
                if (Processor && Key.Substring(8, 4) != thirdSegment)
                    return false;
                if (Bios && !fourthSegments.Contains(Key.Substring(12, 4)))
                    return false;

                // When all four flags are false, any key of at least 16 normalized characters
                // passes.
                return true;
            }

            /// <summary>
            /// Sets the segments ValidateKey compares against from this machine's hashed keys,
            /// normalized as ValidateKey normalizes its input.
            /// </summary>
            private static void gJcxJLgMKK()
            {
                // Unlike ValidateKey, this normalization does not Trim, so any whitespace inside
                // the built keys would stay.
                Func<string, string> normalize = k => k.ToUpper().Replace(AppResources.StringTable.L3hoFlcqP6(1294), AppResources.StringTable.L3hoFlcqP6(1010));
                string key = normalize(BuildHashedKey(true, true, true, true));

                firstSegment = key.Substring(0, 4);
                secondSegments = new System.Collections.ArrayList { key.Substring(4, 4) };
                thirdSegment = key.Substring(8, 4);
                // Characters 12 to 15 are accepted from any of the four builders. The other
                // segments come only from BuildHashedKey.
                fourthSegments = new System.Collections.ArrayList
                {
                    key.Substring(12, 4),
                    normalize(BuildHashedKeyAlt(true, true, true, true)).Substring(12, 4),
                    normalize(BuildHashedKeyWithIds(true, true, true, true)).Substring(12, 4),
                    normalize(BuildHashedKeyWithDevice(true, true, true, true)).Substring(12, 4)
                };
            }

        }

    }

    /// <summary>
    /// Encrypts key text with a SecureFileCipher. Call Initialize first.
    /// </summary>
    internal static class KeyTextCipher
    {
        /// <summary>
        /// Stays null until Initialize runs, and each Initialize call replaces it.
        /// </summary>
        private static SecureFileCipher desCrypto;

        internal static void Initialize()
        {
            desCrypto = new SecureFileCipher();
        }

        /// <summary>
        /// The text's UTF-8 bytes encrypted through EncryptStream, so the length follows the text's.
        /// </summary>
        internal static byte[] Encrypt(string text)
        {
            return desCrypto.EncryptStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)), true);
        }
    }

    /// <summary>
    /// BinaryFormatter needs this attribute on the report and on every type it holds, or Serialize
    /// throws SerializationException.
    /// </summary>
    [Serializable]
    internal sealed class SystemInfoReport
    {
        /// <summary>
        /// Entries hands out this same list, and callers add directly to it.
        /// </summary>
        private readonly SystemInfoEntryList entries = new SystemInfoEntryList();

        internal SystemInfoEntryList Entries()
        {
            return entries;
        }
    }

    [Serializable]
    internal sealed class SystemInfoEntryList : System.Collections.Generic.List<SystemInfoEntry>
    {
        internal void AddEntry(SystemInfoEntry entry)
        {
            Add(entry);
        }
    }

    /// <summary>
    /// One hardware class of the report: its name and its named values, each kept with the
    /// placeholder it was recorded with.
    /// </summary>
    [Serializable]
    internal sealed class SystemInfoEntry
    {
        private readonly string name;
        /// <summary>
        /// Each value is stored as a three-element array of name, value and placeholder, in the
        /// order of the AddValue calls.
        /// </summary>
        private readonly System.Collections.Generic.List<string[]> values = new System.Collections.Generic.List<string[]>();

        internal SystemInfoEntry(string name)
        {
            this.name = name;
        }

        internal void AddValue(string name, string value, string placeholder)
        {
            values.Add(new string[] { name, value, placeholder });
        }
    }

}
