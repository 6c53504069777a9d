using System.Security.Cryptography;

namespace Veltefen.Cryptography
{
    /// <summary>
    /// PKCS#1 v1.5 encryption padding (block type 2) for a key of the given size in bits:
    /// 00 02, random non-zero bytes, 00, then the data, filling the key's length.
    /// </summary>
    public class PKCSPad
    {
        readonly int blockLength;

        public PKCSPad(int keyBits)
        {
            blockLength = keyBits / 8;
        }

        public byte[] PadData(byte[] data)
        {
            byte[] block = new byte[blockLength];
            int padLength = blockLength - 3 - data.Length;
            block[1] = 2;
            byte[] random = new byte[1];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                for (int i = 2; i < 2 + padLength; i++)
                {
                    do
                    {
                        rng.GetBytes(random);
                    }
                    while (random[0] == 0);
                    block[i] = random[0];
                }
            }
            data.CopyTo(block, 3 + padLength);
            return block;
        }
    }
}
