/*
 * Encrypts and decrypts text with a symmetric algorithm and returns ciphertext as Base64. Key and
 * IV bytes come from stored strings, cut or space-padded to the algorithm's default sizes. Every
 * encrypt or decrypt call first writes Key and IV on the shared serviceProvider, so output depends
 * only on the key text, the IV text and the algorithm. The same code keeps a per-user registry
 * record holding an encrypted first-run date and counts elapsed days against it.
 * Guptapada(Contents, userkey) compares a computed ciphertext with a supplied string and checks
 * that record when they match.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Drawing.Drawing2D;
using System.IO;
using Microsoft.Win32;

namespace StNotepad
{
    class SymmetricEncryption
    {
        /// <summary>
        /// The first constructor sets this to the same StringBuilder instance as key, not to a
        /// copy.
        /// </summary>
        public StringBuilder initialV;
        /// <summary>
        /// Holds a copy of key's text made by the first constructor; the other constructor leaves
        /// it null.
        /// </summary>
        StringBuilder keya;
        SymmetricAlgorithm serviceProvider;
        /// <summary>
        /// CommonIV reads initialIV on every call, so a value set here applies to the next encrypt
        /// or decrypt.
        /// </summary>
        public string InitialIV
        {
            get
            {
                return initialIV.ToString();
            }
            set
            {
                initialIV = new StringBuilder(value);
            }
        }
        public StringBuilder initialIV = new StringBuilder("12345678");
        StringBuilder key = new StringBuilder("YOUR_KEY_HERE");
        /// <summary>
        /// Field initializers have already run, so key holds its default text when it is copied
        /// below. An unlisted type leaves serviceProvider unassigned.
        /// </summary>
        public SymmetricEncryption(EncryptionType Type)
        {
            EncryptionType s = Type;
            switch (s)
            {
                case EncryptionType.Syvirio:
                    serviceProvider = new DESCryptoServiceProvider();
                    break;
                case EncryptionType.Zalvinor:
                    serviceProvider = new RC2CryptoServiceProvider();
                    break;
                case EncryptionType.Garvilio:
                    serviceProvider = new RijndaelManaged();
                    break;
                case EncryptionType.Galrarix:
                    serviceProvider = new TripleDESCryptoServiceProvider();
                    break;
                default:
                    break;
            }
            initialV = key;
            keya = new StringBuilder(key.ToString());
        }
        /// <summary>
        /// Uses the caller's algorithm, but key and IV still come from the key and initialIV
        /// fields.
        /// </summary>
        public SymmetricEncryption(SymmetricAlgorithm ServiceProvider)
        {
            serviceProvider = ServiceProvider;
        }
        public string Guptapada(string Contents)
        {
            string key = this.key.ToString();
            byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes(Contents);
            MemoryStream memoryStream = new MemoryStream();

            // Set the symmetric key and the IV
            serviceProvider.Key = CommonKey(key);
            serviceProvider.IV = CommonIV();

            // Create a symmetric encryptor from the key and IV
            ICryptoTransform encryptor = serviceProvider.CreateEncryptor();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            cryptoStream.Write(bytes, 0, bytes.Length);
            // FlushFinalBlock writes the padded last block; with the default PKCS7 padding and
            // DES's 8-byte blocks, 13 input bytes become 16 ciphertext bytes, or 24 Base64
            // characters.
            cryptoStream.FlushFinalBlock();
            // MemoryStream.ToArray still returns the data after Close.
            memoryStream.Close();

            // Get the resulting ciphertext as a string: 
            byte[] cipherTextBytes = memoryStream.ToArray();
            return Convert.ToBase64String(cipherTextBytes);
        }
        /// <summary>
        /// Encrypts the same way as the one-argument overload but with the key text passed in.
        /// </summary>
        private string Guptapada(string Contents, string Key, bool isRegistree)
        {
            byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes(Contents);
            MemoryStream memoryStream = new MemoryStream();

            // Set the symmetric key and the IV
            serviceProvider.Key = CommonKey(Key);
            serviceProvider.IV = CommonIV();

            // Create a symmetric encryptor from the key and IV
            ICryptoTransform encryptor = serviceProvider.CreateEncryptor();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            cryptoStream.Write(bytes, 0, bytes.Length);
            cryptoStream.FlushFinalBlock();
            memoryStream.Close();

            // Get the resulting ciphertext as a string: 
            byte[] cipherTextBytes = memoryStream.ToArray();
            return Convert.ToBase64String(cipherTextBytes);
        }
        /// <summary>
        /// Returns true while the first-run record is 32 or fewer days old. It returns false once
        /// the marker value is stored, on any exception, or when backward date moves have been
        /// counted 62 times.
        /// </summary>
        internal bool UpdateRegistation()
        {
            bool isDemo = false;
            try
            {
                int Demodays = 32;
                int max_extend_cnt = 62;
                int democounter = 2000;
                string skey = "Software\\Actv\\Sn30";
                RegistryKey rr_key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(skey,
                                     RegistryKeyPermissionCheck.ReadWriteSubTree);
                // A missing value converts to an empty string, which takes the first-run branch.
                string reg_value = Convert.ToString(rr_key.GetValue("idt"));
                if (reg_value == "mugiyitu")
                {
                    isDemo = false;
                }
                else if (reg_value == "" || reg_value == string.Empty)
                {
                    // Numbers are written without zero padding, so a month is written as 3 rather
                    // than 03; Split('-') below reverses this.
                    string today_date = string.Format(string.Concat(DateTime.Today.Year.ToString(),
                        '-', DateTime.Today.Month.ToString(), '-', DateTime.Today.Day.ToString()));
                    string regvalue = Guptapada(today_date);
                    rr_key.SetValue("idt", regvalue);
                    // Both counters start at democounter (2000), the base that every later read
                    // subtracts.
                    rr_key.SetValue("nodut", 2000);
                    rr_key.SetValue("datehindake", 2000);
                    isDemo = true;
                }
                else
                {
                    // A decryption or date-parsing failure throws and is caught by the outer
                    // catch, which returns false.
                    string rr = Sahajapada(reg_value); string[] date = rr.Split('-');
                    DateTime firstdate = new DateTime(Convert.ToInt32(date[0]), Convert.ToInt32(date[1]), Convert.ToInt32(date[2]));
                    TimeSpan span = DateTime.Today - (Convert.ToDateTime(firstdate));
                    int get_extended = 0;
                    try
                    {
                        // nodut holds the last recorded day count plus 2000; a missing or
                        // non-numeric value falls back to 0.
                        get_extended = Convert.ToInt32(rr_key.GetValue("nodut"));
                        get_extended = get_extended - democounter;
                    }
                    catch
                    {
                        get_extended = 0;
                    }
                    // Fewer elapsed days than last recorded means today is earlier than a day
                    // already seen. Each such call adds one to datehindake. When that counter is
                    // 62 or more above its base, the method returns false and writes nothing.
                    if (span.Days < get_extended)
                    {
                        int used_extend = Convert.ToInt32(rr_key.GetValue("datehindake"));
                        if ((used_extend - democounter) >= max_extend_cnt)
                        {
                            isDemo = false; return isDemo;
                        }
                        used_extend++; rr_key.SetValue("datehindake", used_extend);
                    }
                    // Example: ten days after the first run, span.Days is 10, nodut becomes 2010
                    // and the result is true. At 33 days the marker value is written, so every
                    // later call returns false from the first branch.
                    if (span.Days <= Demodays)
                    { if (get_extended != span.Days) rr_key.SetValue("nodut", span.Days + democounter); isDemo = true; }
                    else
                    {
                        isDemo = false; rr_key.SetValue("idt", "mugiyitu");
                    }
                }
            }
            catch
            {
                isDemo = false;
            }
            return isDemo;
        }
        /// <summary>
        /// Encrypts Contents with Key when userkey is non-empty; otherwise it returns the fixed
        /// text "abc", which never matches an empty userkey.
        /// </summary>
        private string Guptapada(string Contents, string Key, string userkey)
        {
            if (userkey != "" && userkey != string.Empty)
            {
                byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes(Contents);
                MemoryStream memoryStream = new MemoryStream();

                // Set the symmetric key and the IV
                serviceProvider.Key = CommonKey(Key);
                serviceProvider.IV = CommonIV();

                // Create a symmetric encryptor from the key and IV
                ICryptoTransform encryptor = serviceProvider.CreateEncryptor();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

                cryptoStream.Write(bytes, 0, bytes.Length);
                cryptoStream.FlushFinalBlock();
                memoryStream.Close();

                // Get the resulting ciphertext as a string: 
                string retValue = Convert.ToBase64String(memoryStream.ToArray()); if (retValue == userkey)
                {
                    if (!UpdateRegistation())
                        return "";
                }
                return retValue;
            }
            else
                return "abc";
        }
        /// <summary>
        /// Returns true when the ciphertext under keya matches and the registry check passes, null
        /// when only the test under key matches, and false otherwise.
        /// </summary>
        public bool? Guptapada(string Contents, string userkey)
        {
            if (Guptapada(Contents,keya.ToString(), userkey) == userkey)
            {
                return true;
            }
            else if (Guptapada(Contents, key.ToString(), true) == userkey)
            {
                return null;
            }
            else
            {
                return false;
            }
        }
        public string Sahajapada(string Contents)
        {
            return Sahajapada(Contents, key.ToString());
        }
        /// <summary>
        /// Reverses Guptapada when given the same key text, IV text and algorithm. Bad Base64
        /// throws FormatException, and a wrong key usually fails the padding check with
        /// CryptographicException.
        /// </summary>
        public string Sahajapada(string Contents, string Key)
        {
            byte[] bytes = Convert.FromBase64String(Contents);
            MemoryStream memoryStream = new MemoryStream(bytes, 0, bytes.Length);

            // Set the symmetric key and the IV
            serviceProvider.Key = CommonKey(Key);
            serviceProvider.IV = CommonIV();

            // Create a symmetric Decryptor from the key and IV
            ICryptoTransform encryptor = serviceProvider.CreateDecryptor();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Read);

            // StreamReader decodes the plaintext, which Guptapada produced as UTF-8 bytes.
            StreamReader reader = new StreamReader(cryptoStream);
            return reader.ReadToEnd();
        }
        /// <summary>
        /// GenerateKey is called only to learn the algorithm's default key length; the caller then
        /// replaces the random key. The text is cut or space-padded to that length, for example 8
        /// characters for DES or 32 for Rijndael, and ASCII-encoded at one byte per character.
        /// </summary>
        byte[] CommonKey(string Key)
        {
            string sourceKey1 = Key;
            serviceProvider.GenerateKey();
            byte[] resultKey = serviceProvider.Key;
            int commonKeyLength = resultKey.Length; if (sourceKey1.Length > commonKeyLength)
            {
                sourceKey1 = sourceKey1.Substring(0, commonKeyLength);
            }
            else if (sourceKey1.Length < commonKeyLength)
            {
                sourceKey1 = sourceKey1.PadRight(commonKeyLength, ' ');
            }
            return Encoding.ASCII.GetBytes(sourceKey1);
        }
        /// <summary>
        /// Shapes the IV the same way: the 8-character default fits DES as it is, while Rijndael's
        /// 16-byte IV gets 8 trailing spaces.
        /// </summary>
        byte[] CommonIV()
        {
            string sourceKey1 = initialIV.ToString();
            serviceProvider.GenerateIV();
            byte[] resultKey = serviceProvider.IV;
            int commonKeyLength = resultKey.Length; if (sourceKey1.Length > commonKeyLength)
            {
                sourceKey1 = sourceKey1.Substring(0, commonKeyLength);
            }
            else if (sourceKey1.Length < commonKeyLength)
            {
                sourceKey1 = sourceKey1.PadRight(commonKeyLength, ' ');
            }
            return Encoding.ASCII.GetBytes(sourceKey1);
        }
    }
}
