/*
 * Runs one encryption round from the command line: the first argument is encrypted with the ASCII
 * bytes of the second, then the Base64 ciphertext, its decryption and the EncryptToText result are
 * printed in that order.
 */
using System;
using System.Text;
using SecureStorage;

namespace Example
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- <text> <8-character key>");
                return;
            }
            // Encoding.ASCII turns each non-ASCII character into '?', so the key bytes can differ
            // from the typed text.
            byte[] key = Encoding.ASCII.GetBytes(args[1]);
            string encrypted = SecureFileCipher.EncryptToBase64(args[0], key);
            Console.WriteLine(encrypted);
            Console.WriteLine(SecureFileCipher.DecryptFromBase64(encrypted, key));
            Console.WriteLine(SecureFileCipher.EncryptToText(args[0], key));
        }
    }
}
