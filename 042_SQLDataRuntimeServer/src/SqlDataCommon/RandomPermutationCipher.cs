/*
 * Scrambles strings one character at a time for storage and restores them. Encryption maps each
 * character through EncryptCharacter and writes it as lowercase hex followed by a space, after a
 * fixed marker prefix. Decryption strips the prefix and maps each hex token back through an
 * inverse table that the constructor fills.
 */
using System;

namespace SqlDataCommon
{
    class RandomPermutationCipher
    {
        private static UInt32 SECRET_KEY = 977;
        private static byte[] decypherArray = new byte[256];
        private static string encryptedPrefix = "" + (char)0x11 + (char)0x12 + (char)0x13 + (char)0x2c;
        /// <summary>
        /// Refills the shared static inverse table; every instance writes the same contents.
        /// </summary>
        public RandomPermutationCipher()
        {
            PopulateDecipherArray();
        }
        private static char DecryptCharacter(char p)
        {
            return (char)decypherArray[p];
        }
        private static void PopulateDecipherArray()
        {
            for (long i = 0; i < 256; i++)
            {
                // Inverts the encrypt mapping so that decypherArray[EncryptCharacter(c)] == c for
                // c in 0..255.
                decypherArray[EncryptCharacter((char)i)] = (byte)i;
            }
        }
        private static char EncryptCharacter(char p)
        {
            // Long arithmetic keeps the cube from overflowing: the largest base, 256 * 977, cubed
            // is about 1.6e16.
            long toThe3rd = (p + 1) * SECRET_KEY;
            return (char)(toThe3rd * toThe3rd * toThe3rd % 257 % 256);
        }
        public string DecryptString(string encrypted)
        {
            // A null input returns an empty string. Text after the last space is ignored, and a
            // non-hex token makes Convert.ToByte throw.
            string result = "";
            string temp = encrypted;
            if (encrypted != null)
            {
                if (!temp.StartsWith(encryptedPrefix)) //Do not try to decrypt normal strings
                    return encrypted;
                temp = temp.Substring(encryptedPrefix.Length);
                while (temp.Contains(" "))
                {
                    string encryptedChar = temp.Substring(0, temp.IndexOf(" "));
                    temp = temp.Substring(temp.IndexOf(" ") + 1);
                    result += DecryptCharacter((char)Convert.ToByte(encryptedChar, 16));
                }
            }
            return result;
        }
        public string EncryptString(string toBeEncrypted)
        {
            // A null or empty input yields the prefix alone, which decrypts back to an empty
            // string.
            string result = encryptedPrefix;
            if (toBeEncrypted != null)
            {
                if (toBeEncrypted.StartsWith(encryptedPrefix)) //Do not double encrypt already crypted strings
                    return toBeEncrypted;
                foreach (char p in toBeEncrypted)
                {
                    // The hex is not padded, so 5 is written as "5 "; the trailing space lets
                    // DecryptString consume every token.
                    result += Convert.ToString((int)EncryptCharacter(p), 16) + " ";
                }
            }
            return result;
        }
    }
}
