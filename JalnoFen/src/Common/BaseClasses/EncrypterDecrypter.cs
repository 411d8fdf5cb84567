/*
 * Converts between strings and encrypted byte arrays with one fixed ASCII key that both directions
 * share. Bytes produced by Encrypt can therefore be turned back into text by Decrypt.
 */
using System;
using System.Text;

namespace JalnoFen.Common.BaseClasses
{
    public class EncrypterDecrypter
    {
        public const string key = @"<BLOWFISH_KEY>";

        /// <summary>
        /// A null buffer returns null instead of throwing. Otherwise a new cipher instance decrypts
        /// the bytes, and the result is read back as ASCII text.
        /// </summary>
        public static string Decrypt(byte[] buffer)
        {
            if (buffer == null)
                return null;

            System.Text.ASCIIEncoding texEncoder = new System.Text.ASCIIEncoding();
            byte[] keyBytes = texEncoder.GetBytes(key);
            CalvoMex.VOB.Blowfish blowFish = new CalvoMex.VOB.Blowfish(keyBytes);
            return texEncoder.GetString(blowFish.Decrypt(buffer));
        }

        /// <summary>
        /// Unlike Decrypt, there is no null check: a null strText reaches ASCIIEncoding.GetBytes,
        /// which throws ArgumentNullException. Characters outside ASCII are encoded as '?' before
        /// encryption.
        /// </summary>
        public static Byte[] Encrypt(string strText)
        {
            System.Text.ASCIIEncoding texEncoder = new System.Text.ASCIIEncoding();
            byte[] keyBytes = texEncoder.GetBytes(key);
            CalvoMex.VOB.Blowfish blowFish = new CalvoMex.VOB.Blowfish(keyBytes);
            Byte[] inputBytes = texEncoder.GetBytes(strText);
            return blowFish.Encrypt(inputBytes);
        }
    }
}
