// Stand-in for the product's string table. The product's string store is not part of this
// source, so every entry reads as empty. XEDoeIU7mj is no string: it returns the MD5 hash of
// its input, whose bytes 0 to 15 the machine keys read.
using System.Security.Cryptography;

namespace AppResources
{
    internal static class StringTable
    {
        internal static string L3hoFlcqP6(int offset)
        {
            return string.Empty;
        }

        internal static byte[] XEDoeIU7mj(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }
    }
}
