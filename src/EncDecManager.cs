/*
 * Scrambles a string by XOR-ing its UTF-16 bytes with a fixed sequence, so applying it twice
 * restores the input; null gives an empty string.
 */
using System.Text;

namespace LanriRex
{
    class EncDecManager
    {
        public static string ObfuscateSISO(string data)
        {
            string result = "";
            if (data != null)
            {
                byte[] bytes = Encoding.Unicode.GetBytes(data);
                int length = bytes.Length;

                int random = 17;
                for (int i = 0; i < length; i++)
                {
                    // The sequence starts at 17*127 = 2159, whose low byte is 111.
                    random = (random * 127) % (0x10000);
                    bytes[i] ^= (byte)(random % (0x100));
                }

                result = Encoding.Unicode.GetString(bytes);
            }

            return result;
        }

        public static string DeobfuscateSISO(string data)
        {
            return ObfuscateSISO(data);
        }
    }
}
