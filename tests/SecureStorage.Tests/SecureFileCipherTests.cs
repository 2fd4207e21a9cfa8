/*
 * xUnit tests cover SecureFileCipher and its nested KeyGenerator. They check a Base64 round trip,
 * Base64 format errors, the SHA-256 link between EncryptToText and EncryptToBase64, colour
 * parsing, icon drawing, null-key rejection and an all-off JoinSourceIds. All cipher tests share
 * one fixed ASCII key.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using SecureStorage;
using Xunit;

namespace SecureStorage.Tests
{
    public class SecureFileCipherTests
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("k3y-8chr");

        [Fact]
        public void DecryptFromBase64_GivesBackWhatEncryptToBase64Made()
        {
            // Characters between U+0080 and U+00FF check that non-ASCII text comes back unchanged.
            string text = "caf\u00e9 \u00a9 \u00ff";

            string encrypted = SecureFileCipher.EncryptToBase64(text, Key);

            // Shows that the result is not simply the code-page 28591 bytes of the text encoded as
            // Base64.
            Assert.NotEqual(Convert.ToBase64String(Encoding.GetEncoding(28591).GetBytes(text)), encrypted);
            Assert.Equal(text, SecureFileCipher.DecryptFromBase64(encrypted, Key));
        }

        [Fact]
        public void DecryptFromBase64_RefusesTextThatIsNotBase64()
        {
            // The space and the '!' are not Base64 characters, so the test expects decoding to
            // fail.
            Assert.Throws<FormatException>(() => SecureFileCipher.DecryptFromBase64("not base64!", Key));
        }

        [Fact]
        public void EncryptToText_IsTheSha256OfTheBase64Ciphertext()
        {
            string base64 = SecureFileCipher.EncryptToBase64("secret", Key);
            string expected;
            using (SHA256 sha = SHA256.Create())
            {
                // The hash covers the UTF-8 bytes of the Base64 string, not the raw ciphertext.
                // The test only holds if EncryptToBase64 gives the same output for the same text
                // and key on each call.
                expected = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(base64)));
            }

            Assert.Equal(expected, SecureFileCipher.EncryptToText("secret", Key));
        }
    }

    public class KeyGeneratorTests
    {
        [Fact]
        public void StringToColor_ReadsThreeDigitChannels()
        {
            // Nine digits are read as three 3-digit channels, so 255, 000 and 128 give red 255,
            // green 0 and blue 128.
            Color color = SecureFileCipher.KeyGenerator.StringToColor("255000128");

            Assert.Equal(Color.FromArgb(255, 0, 128), color);
            // With eight digits the last channel is one digit short, and the test expects
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => SecureFileCipher.KeyGenerator.StringToColor("25500012"));
        }

        [Fact]
        public void DrawIconAt_DrawsAtTheOrigin()
        {
            using (Bitmap bitmap = new Bitmap(32, 32))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);

                SecureFileCipher.KeyGenerator.DrawIconAt(SystemIcons.Application, graphics);

                bool changed = false;
                // Any pixel that is not white counts as drawn, so the exact position of the icon
                // is not checked.
                for (int x = 0; x < 32; x++)
                    for (int y = 0; y < 32; y++)
                        changed |= bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                Assert.True(changed);
            }
        }

        [Fact]
        public void ValidateKey_RefusesANullKey()
        {
            Assert.False(SecureFileCipher.KeyGenerator.ValidateKey(null, true, true, true, true));
        }

        [Fact]
        public void JoinSourceIds_WithEveryFlagOff_IsEmpty()
        {
            Assert.Equal(string.Empty, SecureFileCipher.JoinSourceIds(false, false, false, false));
        }
    }
}
