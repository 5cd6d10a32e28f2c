/*
 * Encrypts and decrypts strings with DES, using the framework defaults of DES.Create. Create turns
 * the key text into eight bytes that serve as both key and IV. Encryption feeds UTF-8 bytes, or
 * bytes packed from a bit string, through a CryptoStream and returns upper-case hex. Decryption
 * reverses this and returns empty text for hex or cipher data it cannot read. The remaining
 * helpers convert between text, hex and bit strings.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>
    /// DES encryption of the database account saved in the configuration. The key is this build's
    /// own, so configurations saved by other builds do not decrypt. Text is UTF-8; cipher text is hex.
    /// A "binary" text is a string of '0' and '1', eight per byte.
    /// </summary>
    public class DesCryptogram
    {
        public const string DesKeyValue = "AlmGrd21";

        /// <summary>Encrypts the text (given as bits when binary is set) to hex.</summary>
        public static string Encryption(string text, string key, bool binary)
        {
            // In binary mode, bits past the last full group of eight are dropped; "1010" gives no
            // bytes.
            byte[] plain = binary ? BitsToBytes(text ?? string.Empty) : Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (DES des = Create(key))
            using (var ms = new MemoryStream())
            {
                // The CryptoStream must be disposed before ms.ToArray so the final padded block is
                // written. A 5-byte text gives 8 bytes (16 hex digits); an 8-byte text gives 16.
                using (var cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(plain, 0, plain.Length);
                }
                return BytesToHex(ms.ToArray());
            }
        }

        /// <summary>Decrypts hex cipher text, as bits when binary is set; empty for text that does not decrypt.</summary>
        public static string Decryption(string cipher, string key, bool binary)
        {
            try
            {
                // An odd length or a non-hex digit throws FormatException, which the catch below
                // turns into empty text.
                byte[] data = HexToBytes(cipher ?? string.Empty);
                using (DES des = Create(key))
                using (var ms = new MemoryStream())
                {
                    // The padding is checked when this stream is disposed; a failed check, as from
                    // cut-off data, throws CryptographicException, caught below.
                    using (var cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                    }
                    byte[] plain = ms.ToArray();
                    return binary ? BytesToBits(plain) : Encoding.UTF8.GetString(plain);
                }
            }
            catch (CryptographicException)
            {
                return string.Empty;
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }

        public static string FromBinaryToText(string bits)
        {
            return Encoding.UTF8.GetString(BitsToBytes(bits ?? string.Empty));
        }

        public static string FromTextToHex(string text)
        {
            return BytesToHex(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        public static string FromHexToText(string hex)
        {
            return Encoding.UTF8.GetString(HexToBytes(hex ?? string.Empty));
        }

        private static DES Create(string key)
        {
            // Key bytes past eight are cut off and shorter keys are filled with zeros, so "abc"
            // gives 61 62 63 followed by five zero bytes.
            byte[] k = new byte[8];
            byte[] given = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Array.Copy(given, k, Math.Min(8, given.Length));
            DES des = DES.Create();
            des.Key = k;
            // With the IV tied to the key, the same key and text always give the same hex.
            des.IV = k;
            return des;
        }

        private static string BytesToHex(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                // Upper-case pairs; HexToBytes reads either case.
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        private static byte[] HexToBytes(string hex)
        {
            if (hex.Length % 2 != 0)
            {
                throw new FormatException("odd hex length");
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        private static string BytesToBits(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 8);
            foreach (byte b in bytes)
            {
                // Convert.ToString(b, 2) drops leading zeros, and PadLeft restores eight digits: 5
                // gives "101", then "00000101".
                sb.Append(Convert.ToString(b, 2).PadLeft(8, '0'));
            }
            return sb.ToString();
        }

        private static byte[] BitsToBytes(string bits)
        {
            // Ten bits give one byte. A character other than '0' or '1' makes Convert.ToByte throw
            // FormatException, which Encryption does not catch.
            byte[] bytes = new byte[bits.Length / 8];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(bits.Substring(i * 8, 8), 2);
            }
            return bytes;
        }
    }
}
