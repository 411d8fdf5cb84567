// Stand-in for the CalvoMex.VOB Blowfish class that EncrypterDecrypter calls (not served): it hands
// the cipher on to BouncyCastle's Blowfish engine, ECB with PKCS#7 padding.
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace CalvoMex.VOB
{
    public class Blowfish
    {
        private readonly byte[] key;

        public Blowfish(byte[] key)
        {
            this.key = key;
        }

        public byte[] Encrypt(byte[] data)
        {
            return Run(true, data);
        }

        public byte[] Decrypt(byte[] data)
        {
            return Run(false, data);
        }

        private byte[] Run(bool forEncryption, byte[] data)
        {
            PaddedBufferedBlockCipher cipher = new PaddedBufferedBlockCipher(new BlowfishEngine(), new Pkcs7Padding());
            cipher.Init(forEncryption, new KeyParameter(key));
            return cipher.DoFinal(data);
        }
    }
}
