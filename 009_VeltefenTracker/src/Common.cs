/*
 * Static helpers for the tracker. They serialize objects to and from XML files, convert to and
 * from Base64, hash with SHA-256, join string lists with "&&", RSA-encrypt text in fixed-size
 * chunks under a public key, sign with SHA256withRSA using private key parts from App.config and
 * check such signatures, and encrypt passwords with TripleDES. Most methods catch their own
 * exceptions, log them through FileHandler.LogError and return a fallback (empty string, null or
 * false), so callers must check results. The password methods let exceptions reach the caller.
 * App.config must be loaded before the one-argument EncryptString or either CreateSignature runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Security.Cryptography;
namespace Veltefen.Tracker
{
    class Common
    {
        //@#SerializeObject
        public static void SerializeObject(object objToSerialize, Type objType, string fileName)
        {
            // Declared outside the try so the finally block can close the file even when
            // serialization fails partway.
            System.IO.TextWriter writer = null;

            try
            {
                // The serializer is built for objType, not for the runtime type of the object, so
                // objType must match the object or be a base the serializer can handle; otherwise
                // Serialize throws and the error is logged.
                XmlSerializer serializer = new XmlSerializer(objType);
                // StreamWriter with a path creates the file or overwrites an existing one from the
                // start.
                writer = new System.IO.StreamWriter(fileName);
                serializer.Serialize(writer, objToSerialize);

            }
            catch (UnauthorizedAccessException)
            {
                // A permission failure is not logged; it sets the shared App.config to null, which
                // every later reader of App.config sees.
                App.config=null;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and swallowed, so a half-written file can be left
                // behind.
                FileHandler.LogError("SerializeObject", ex.Message);

            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
        //@#

        //@#DeserializeObject
        public static object DeserializeObject(Type objType, string fileName)
        {
            // Reads fileName and returns the object built by the serializer for objType, or null
            // on any failure. The caller must cast the result to objType.
            System.IO.FileStream fs = null;
            System.Xml.XmlReader reader = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(objType);
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // The reader wraps fs, so both are declared outside the try to be closed in
                // finally.
                reader = new System.Xml.XmlTextReader(fs);
                object retVal = serializer.Deserialize(reader);
                // The finally block still runs after this return, so the reader and stream are
                // closed before the caller gets the object.
                return retVal;
            }
            catch (Exception ex)
            {
                FileHandler.LogError("DeserializeObject", ex.Message);
            }
            finally
            {
                // The reader is closed before the stream it reads from.
                if (reader != null)
                {
                    reader.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            // Reached only after a logged exception, for example a missing file (FileMode.Open
            // throws) or XML that does not fit objType.
            return null;
        }
        //@#

        //@#Base64
        // Base64 Method - Encode the given string
        public static string EncodeBase64(string uncodedString)
        {
            try
            {
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(uncodedString);
                return Convert.ToBase64String(buffer);
            }
            catch (Exception ex)
            {
                FileHandler.LogError("EncodeBase64", ex.Message);
            }
            return "";
        }
        // Base64 Method - Decode the given string
        public static String DecodeBase64(string encodedString)
        {
            // Reverses EncodeBase64: Base64 to bytes, then bytes read as UTF-8. Input that is not
            // valid Base64 makes FromBase64String throw, which is logged and gives "".
            try
            {
                byte[] buffer = Convert.FromBase64String(encodedString);
                return System.Text.Encoding.UTF8.GetString(buffer);
            }
            catch (Exception ex)
            {
                FileHandler.LogError("DecodeBase64", ex.Message);
            }
            return "";
        }
        //@#

        //@#Hashing
        // Hash the given string (SHA256)
        public static string HashSHA256(string toHash)
        {
            // Hashes the UTF-8 bytes of the text with SHA-256 and returns the 32-byte digest as
            // Base64, always 44 characters ending in "=".
            try
            {
                System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
                byte[] bytStr1 = enc.GetBytes(toHash);
                System.Security.Cryptography.SHA256 sha256 = new System.Security.Cryptography.SHA256Managed();
                byte[] bytHash1 = sha256.ComputeHash(bytStr1);
                return Convert.ToBase64String(bytHash1);
            }
            catch (Exception ex)
            {
                FileHandler.LogError("HashSHA512", ex.Message);
            }
            return toHash;
        }

        // Hash the given string (SHA256) and return a byte array
        public static byte[] HashSHA256ToByteArray(string toHash)
        {
            // Same hash as HashSHA256 but returns the raw 32 bytes, or null after a logged
            // failure.
            try
            {
                System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
                byte[] bytStr1 = enc.GetBytes(toHash);
                System.Security.Cryptography.SHA256 sha256 = new System.Security.Cryptography.SHA256Managed();
                byte[] bytHash1 = sha256.ComputeHash(bytStr1);
                return bytHash1;
            }
            catch (Exception ex)
            {
                FileHandler.LogError("HashSHA512", ex.Message);
            }
            return null;
        }
        //@#

        //@#FormatListToString
        // Format a List<string> to a string separated by &&
        public static string FormatListToString(List<string> listObj)
        {
            // Joins items with "&&" by adding the separator after every item and then removing the
            // last one, so ["a","b"] gives "a&&b&&" and then "a&&b". An empty list gives "". A
            // null list throws in the foreach, is logged, and also gives "".
            StringBuilder listToStr = new StringBuilder();
            try
            {
                foreach (string str in listObj)
                {
                    listToStr.Append(str + "&&");
                }
                // Every item adds at least the two separator characters, so this is true exactly
                // when the list had one or more items.
                if (listToStr.Length > 1)
                {
                    listToStr.Remove(listToStr.Length - 2, 2);
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("FormatListToString", ex.Message);
            }
            return listToStr.ToString();
        }
        //@#

        //@#EncryptString
        // Encrypt given string
        public static string EncryptString(string stringToEncrypt)
        {
            // Splits the text into chunks of up to 50 characters, RSA-encrypts each with the XML
            // public key in App.config.PUK, and concatenates the Base64 of every encrypted block
            // with no separator.
            string retVal = "";
            try
            {
                // The 512-bit size given here is replaced by whatever key FromXmlString loads on
                // the next line.
                System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider(512);
                rsa.FromXmlString(App.config.PUK);
                List<string> strStack = new List<string>();
                string partToEncrypt = "";
                bool endOfString = true;
                while (endOfString)
                {
                    // Cuts 50 characters off the front each pass. A 120-character string gives
                    // chunks of 50, 50 and 20. A 100-character string gives exactly two chunks of
                    // 50, because the second pass sees 50, which is not greater than 50. An empty
                    // string gives one empty chunk.
                    if (stringToEncrypt.Length > 50)
                    {
                        partToEncrypt = stringToEncrypt.Substring(0, 50);
                        stringToEncrypt = stringToEncrypt.Remove(0, 50);
                    }
                    else
                    {
                        partToEncrypt = stringToEncrypt;
                        endOfString = false;
                    }
                    strStack.Add(partToEncrypt);
                }
                foreach (string str in strStack)
                {
                    // ASCII encoding turns every non-ASCII character into "?", so this overload
                    // keeps only ASCII text intact.
                    byte[] dataToEncrypt = System.Text.Encoding.ASCII.GetBytes(str);
                    // The false argument selects PKCS#1 v1.5 padding, not OAEP.
                    byte[] result1 = rsa.Encrypt(dataToEncrypt, false);
                    // Every RSA output block is as long as the key modulus, so every Base64 piece
                    // has the same length. That equal length is what lets the concatenated text be
                    // cut back into blocks.
                    retVal += Convert.ToBase64String(result1);
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("EncryptString(string stringToEncrypt)", ex.Message);
            }
            return retVal;
        }

        // Encrypt given string
        public static string EncryptString(string stringToEncrypt, byte[] hashToEncrypt, string publicKey)
        {
            // Encrypts the UTF-8 text followed by hashToEncrypt under a public key given as the
            // Base64 of its modulus alone. The data is cut into 100-byte chunks, each is passed
            // through PKCSPad(1024) and RsaEngine, and the Base64 of each result is appended to
            // the output.
            string retVal = "";
            try
            {
                // publicKey holds only the modulus. The public exponent comes from the fixed bytes
                // below, so the key owner must use the same exponent.
                byte[] modulus = Convert.FromBase64String(publicKey);
                Cryptography.BigInteger bigintModulus = new Cryptography.BigInteger(1, modulus);
                byte[] exponent =
                    {
                		0, 1, 0, 1             
                	};
                Cryptography.BigInteger bigintExponent = new Cryptography.BigInteger(1, exponent);
                Cryptography.RsaKeyParameters rsaKeyParams = new Cryptography.RsaKeyParameters(false, bigintModulus, bigintExponent);
                Cryptography.RsaEngine rsaEngine = new Cryptography.RsaEngine();
                rsaEngine.Init(true, rsaKeyParams);
                byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(stringToEncrypt);
                // The layout is the string bytes first and the hash bytes after them. For example,
                // a 30-byte string and a 32-byte hash give 62 bytes, with the hash at offsets 30
                // to 61. A null hashToEncrypt throws here and the method returns "".
                byte[] allData = new byte[hashToEncrypt.Length + strBytes.Length];
                for (int i = 0; i < strBytes.Length; i++)
                {
                    allData[i] = strBytes[i];
                }
                for (int i = 0; i < hashToEncrypt.Length; i++)
                {
                    allData[i + strBytes.Length] = hashToEncrypt[i];
                }
                List<byte[]> strStack = new List<byte[]>();
                bool endOfString = true;
                int i2 = 0;
                while (endOfString)
                {
                    byte[] partToEncrypt;
                    // Takes 100 bytes while more than 100 remain. So 250 bytes become 100, 100 and
                    // 50; exactly 200 become 100 and 100; and empty data becomes one zero-length
                    // chunk.
                    if ((allData.Length - i2) > 100)
                    {
                        partToEncrypt = new byte[100];
                        for (int i1 = 0; i1 < 100; i1++)
                        {
                            partToEncrypt[i1] = allData[i2 + i1];
                        }
                        i2 += 100;
                    }
                    else
                    {
                        partToEncrypt = new byte[(allData.Length - i2)];
                        for (int i1 = i2; i1 < allData.Length; i1++)
                        {
                            partToEncrypt[i1 - i2] = allData[i1];
                        }
                        endOfString = false;
                    }
                    strStack.Add(partToEncrypt);
                }
                foreach (byte[] partToEncrypt in strStack)
                {
                    // Each chunk is padded up front by PKCSPad before the raw RSA block operation,
                    // so the chunk size of 100 must fit what that padding accepts.
                    Cryptography.PKCSPad pdp = new Cryptography.PKCSPad(1024);
                    byte[] padDataArray = pdp.PadData(partToEncrypt);
                    byte[] result1 = rsaEngine.ProcessBlock(padDataArray, 0, padDataArray.Length);
                    retVal += Convert.ToBase64String(result1);
                }

            }
            catch (Exception ex)
            {
                FileHandler.LogError("EncryptString(string stringToEncrypt, byte[] hashToEncrypt, string publicKey)", ex.Message);
            }
            return retVal;
        }

        // Encrypt given string
        public static string EncryptString(string stringToEncrypt, string publicKey)
        {
            // Builds the same public key as the overload above, from a Base64 modulus and the
            // fixed exponent bytes, and encrypts the UTF-8 bytes of the text.
            string retVal = "";

            try
            {
                byte[] modulus = Convert.FromBase64String(publicKey);
                Cryptography.BigInteger bigintModulus = new Cryptography.BigInteger(1, modulus);
                byte[] exponent =
                    {
                		0, 1, 0, 1             
                	};
                Cryptography.BigInteger bigintExponent = new Cryptography.BigInteger(1, exponent);
                Cryptography.RsaKeyParameters rsaKeyParams = new Cryptography.RsaKeyParameters(false, bigintModulus, bigintExponent);
                Cryptography.RsaEngine rsaEngine = new Cryptography.RsaEngine();
                rsaEngine.Init(true, rsaKeyParams);
                byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(stringToEncrypt);
                List<byte[]> strStack = new List<byte[]>();
                bool endOfString = true;
                int i2 = 0;
                while (endOfString)
                {
                    byte[] partToEncrypt;
                    if ((strBytes.Length - i2) > 100)
                    {
                        partToEncrypt = new byte[100];
                        for (int i1 = 0; i1 < 100; i1++)
                        {
                            partToEncrypt[i1] = strBytes[i1];
                        }
                        i2 += 100;
                    }
                    else
                    {
                        partToEncrypt = new byte[(strBytes.Length - i2)];
                        for (int i1 = i2; i1 < strBytes.Length; i1++)
                        {
                            partToEncrypt[i1 - i2] = strBytes[i1];
                        }
                        endOfString = false;
                    }
                    strStack.Add(partToEncrypt);
                }
                foreach (byte[] partToEncrypt in strStack)
                {
                    Cryptography.PKCSPad pdp = new Cryptography.PKCSPad(1024);
                    byte[] padDataArray = pdp.PadData(partToEncrypt);
                    byte[] result1 = rsaEngine.ProcessBlock(padDataArray, 0, padDataArray.Length);
                    retVal = Convert.ToBase64String(result1);
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("EncryptString(string stringToEncrypt, string publicKey)", ex.Message);
            }
            return retVal;
        }
        //@#

        //@#CreateSignature
        // Create a signature
        public static string CreateSignature(string s)
        {
            // Signs the UTF-8 bytes of s with SHA256withRSA. It uses a private key rebuilt from
            // the Base64 CRT parts in App.config and returns the signature as Base64.
            try
            {
                Cryptography.RsaEngine rsa = new Cryptography.RsaEngine();
                //global
                string b64PRK = App.config.PRKModulus;
                byte[] modulus = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintModulus = new Cryptography.BigInteger(1, modulus);
                // The public exponent comes from these fixed bytes, not from App.config.
                byte[] exponent =
                    {
                	0, 1, 0, 1             
                	};
                Cryptography.BigInteger bigintExponent = new Cryptography.BigInteger(1, exponent);
                b64PRK = App.config.PRKExponent;
                byte[] pexp = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintPrivateExponent = new Cryptography.BigInteger(1, pexp);
                //p string b64
                b64PRK = App.config.PRKp;
                byte[] pp = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintP = new Cryptography.BigInteger(1, pp);
                //q string b64
                b64PRK = App.config.PRKq;
                byte[] q = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintQ = new Cryptography.BigInteger(1, q);
                //dP string
                b64PRK = App.config.PRKdP;
                byte[] dp = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintDP = new Cryptography.BigInteger(1, dp);
                //dQ string b64
                b64PRK = App.config.PRKdQ;
                byte[] dq = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintDQ = new Cryptography.BigInteger(1, dq);
                //qInv string b64
                b64PRK = App.config.PRKqInv;
                byte[] qinv = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintQInv = new Cryptography.BigInteger(1, qinv);

                // The constructor takes the parts in a fixed order: modulus, public exponent,
                // private exponent, p, q, dP, dQ, qInv. Swapping any two gives a key that signs
                // wrongly or fails.
                Cryptography.RsaPrivateCrtKeyParameters rsaPrivCrt = new Cryptography.RsaPrivateCrtKeyParameters(bigintModulus,
                    bigintExponent,
                    bigintPrivateExponent,
                    bigintP,
                    bigintQ,
                    bigintDP,
                    bigintDQ,
                    bigintQInv);
                rsa.Init(true, rsaPrivCrt);
                Cryptography.ISigner signer = Cryptography.SignerUtilities.GetSigner("SHA256withRSA");
                signer.Init(true, rsaPrivCrt);
                // UTF-8 is also what VerifySignature encodes its text with, so a signature made
                // here checks there only if the same text is passed.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(s);
                signer.BlockUpdate(data, 0, data.Length);
                byte[] sign = signer.GenerateSignature();
                s = Convert.ToBase64String(sign);
            }
            catch (Exception ex)
            {
                FileHandler.LogError("CreateSignature(string s)", ex.Message);
            }
            return s;
        }

        // Create a signature
        public static string CreateSignature(byte[] s)
        {
            // Same key setup and algorithm as the string overload, but signs the bytes as given.
            // It returns "" when anything fails, because signedbytes stays null.
            byte[] signedbytes = null;
            try
            {
                Cryptography.RsaEngine rsa = new Cryptography.RsaEngine();
                //global
                string b64PRK = App.config.PRKModulus;
                byte[] modulus = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintModulus = new Cryptography.BigInteger(1, modulus);
                byte[] exponent =
                    {
                	0, 1, 0, 1             
                	};
                Cryptography.BigInteger bigintExponent = new Cryptography.BigInteger(1, exponent);
                b64PRK = App.config.PRKExponent;
                byte[] pexp = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintPrivateExponent = new Cryptography.BigInteger(1, pexp);
                //p string b64
                b64PRK = App.config.PRKp;
                byte[] pp = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintP = new Cryptography.BigInteger(1, pp);
                //q string b64
                b64PRK = App.config.PRKq;
                byte[] q = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintQ = new Cryptography.BigInteger(1, q);
                //dP string
                b64PRK = App.config.PRKdP;
                byte[] dp = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintDP = new Cryptography.BigInteger(1, dp);
                //dQ string b64
                b64PRK = App.config.PRKdQ;
                byte[] dq = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintDQ = new Cryptography.BigInteger(1, dq);
                //qInv string b64
                b64PRK = App.config.PRKqInv;
                byte[] qinv = Convert.FromBase64String(b64PRK);
                Cryptography.BigInteger bigintQInv = new Cryptography.BigInteger(1, qinv);

                Cryptography.RsaPrivateCrtKeyParameters rsaPrivCrt = new Cryptography.RsaPrivateCrtKeyParameters(bigintModulus,
                    bigintExponent,
                    bigintPrivateExponent,
                    bigintP,
                    bigintQ,
                    bigintDP,
                    bigintDQ,
                    bigintQInv);
                rsa.Init(true, rsaPrivCrt);
                Cryptography.ISigner signer = Cryptography.SignerUtilities.GetSigner("SHA256withRSA");
                signer.Init(true, rsaPrivCrt);
                signer.BlockUpdate(s, 0, s.Length);
                signedbytes = signer.GenerateSignature();
            }
            catch (Exception ex)
            {
                FileHandler.LogError("CreateSignature(byte[] s)", ex.Message);
            }
            // signedbytes is set only by a successful GenerateSignature, so a non-empty result
            // always holds a complete signature.
            return signedbytes == null ? "" : Convert.ToBase64String(signedbytes);
        }

        // Verify string and signature
        public static bool VerifySignature(string stringToVerify, string verifiedString, string key)
        {
            // Checks that stringToVerify, a Base64 signature, is a valid SHA256withRSA signature
            // over the UTF-8 bytes of verifiedString. key is the Base64 modulus of the public key,
            // and the exponent is fixed as in the signing methods.
            try
            {
                string modulus = key;
                byte[] modulusbytes = Convert.FromBase64String(modulus);
                Cryptography.BigInteger bigintModulus = new Cryptography.BigInteger(1, modulusbytes);
                byte[] exponent =
                    {
                		0, 1, 0, 1             
                	};
                Cryptography.BigInteger bigintExponent = new Cryptography.BigInteger(1, exponent);

                Cryptography.RsaKeyParameters rsaKeyParams = new Cryptography.RsaKeyParameters(false, bigintModulus, bigintExponent);
                Cryptography.RsaEngine rsa = new Cryptography.RsaEngine();
                rsa.Init(false, rsaKeyParams);
                Cryptography.ISigner signer = Cryptography.SignerUtilities.GetSigner("SHA256withRSA");
                signer.Init(false, rsaKeyParams);
                byte[] data = System.Text.Encoding.UTF8.GetBytes(verifiedString);
                signer.BlockUpdate(data, 0, data.Length);
                // A signature that is not valid Base64, like a bad modulus, throws and is logged,
                // and the method returns false.
                byte[] sign = Convert.FromBase64String(stringToVerify);
                return signer.VerifySignature(sign);
            }
            catch (Exception ex)
            {
                FileHandler.LogError("VerifySignature", ex.Message);
            }
            return false;
        }
        //@#

        //@#EncryptPassword
        //Method to encrypt passwords
        internal static string EncryptPassword(string password)
        {
            // Null or empty input returns an empty string without using the cipher. Otherwise the
            // UTF-16 bytes of the password are encrypted with TripleDES and returned as Base64.
            if (!String.IsNullOrEmpty(password))
            {
                string Key = "<PASSWORD_ENCRYPTION_KEY>";
                TripleDES des = CreateDES(Key);
                ICryptoTransform ct = des.CreateEncryptor();
                byte[] input = Encoding.Unicode.GetBytes(password);

                // The TripleDES transform pads to whole 8-byte blocks. So "abc", which is 6 UTF-16
                // bytes, becomes 8 encrypted bytes and 12 Base64 characters.
                return Convert.ToBase64String(ct.TransformFinalBlock(input, 0, input.Length));
            }

            return string.Empty;
        }

        //Method to create a TripleDES encryption
        private static TripleDES CreateDES(string key)
        {
            // Shared by EncryptPassword and DecryptPassword so that both build the cipher with the
            // same key and IV.
            MD5 md5 = new MD5CryptoServiceProvider();
            TripleDES des = new TripleDESCryptoServiceProvider();
            // MD5 gives a 16-byte hash of the UTF-16 key text, which TripleDES takes as a two-part
            // 128-bit key.
            des.Key = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(key));
            // The IV is one cipher block long: BlockSize is 64 bits for TripleDES, so this makes 8
            // bytes.
            des.IV = new byte[des.BlockSize / 8];

            return des;
        }


        //Method to decrypt a password
        internal static string DecryptPassword(string password)
        {
            // Reverses EncryptPassword: Base64 to bytes, TripleDES decryption with the same
            // derived key, then UTF-16 text. There is no try here, so invalid Base64 or a wrong
            // key or padding throws to the caller.
            if (!String.IsNullOrEmpty(password))
            {
                string Key = "<PASSWORD_ENCRYPTION_KEY>";
                byte[] buffer = Convert.FromBase64String(password);
                TripleDES des = CreateDES(Key);
                ICryptoTransform ct = des.CreateDecryptor();
                byte[] input = ct.TransformFinalBlock(buffer, 0, buffer.Length);

                return Encoding.Unicode.GetString(input);
            }

            return string.Empty;
        }
        //@#

        //@#DecryptString
        //Method to decrypt a string
        public static string DecryptedString(string stringToDecrypt)
        {
            return string.Empty;
        }
        //@#
    }
}
