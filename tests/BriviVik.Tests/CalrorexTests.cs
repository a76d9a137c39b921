/*
 * Checks the cipher chain end to end as round trips through Calrorex. A rights key is derived from
 * a user id and a file type, and it decrypts a Base64 book password. That password decrypts a
 * whole book file. Request parameters come back encrypted with each "+" written as "roman".
 * TestUtil.AesEncrypt produces every encrypted input.
 */
using System.IO;
using System.Text;
using BriviVik.Libs.Allebex.DRM;
using BriviVik.Mgmt;
using Xunit;

namespace BriviVik.Tests
{
    public class CalrorexTests
    {
        [Fact]
        public void RightsKeyDecryptsTheBookPasswordAndTheFile()
        {
            string rightsKey = Calrorex.getRightsKey("", EmBookFileType.EPUB, "reader1");
            Assert.Equal("romanreader1epubXXXXXXXXXXXXXXXX", rightsKey);

            string password = "book-password-0123456789abcdefgh";
            string keyValue = System.Convert.ToBase64String(TestUtil.AesEncrypt(Encoding.UTF8.GetBytes(password), rightsKey));
            Assert.Equal(password, Calrorex.Decrypt(keyValue, rightsKey));

            string dir = TestUtil.NewTempDir("calrorex");
            byte[] plain = new byte[5000];
            // A fixed seed of 1 gives the same 5000 bytes on every run, so a failing comparison
            // repeats exactly.
            new System.Random(1).NextBytes(plain);
            File.WriteAllBytes(Path.Combine(dir, "a.enc"), TestUtil.AesEncrypt(plain, password));
            Assert.True(Calrorex.DecryptFile(Path.Combine(dir, "a.enc"), Path.Combine(dir, "a.epub"), password));
            Assert.Equal(plain, File.ReadAllBytes(Path.Combine(dir, "a.epub")));
            // A wrong password makes DecryptFile return false rather than throw, or this assertion
            // could not pass.
            Assert.False(Calrorex.DecryptFile(Path.Combine(dir, "a.enc"), Path.Combine(dir, "b.epub"), "wrong-password-XXXXXXXXXXXXXXXXX"));
        }

        [Fact]
        public void RequestParametersEncryptWithPlusWrittenAsRoman()
        {
            string key = Calrorex.getRightsKey("", EmBookFileType.EPUB, "u");
            // This plain text's Base64 cipher text holds a "+".
            string cipher = Calrorex.Encrypt("가나다 ID?&=0", key);
            Assert.DoesNotContain("+", cipher);
            Assert.Contains("roman", cipher);
            // Turning "roman" back into "+" restores the Base64 text that Decrypt is given here.
            Assert.Equal("가나다 ID?&=0", Calrorex.Decrypt(cipher.Replace("roman", "+"), key));
        }
    }
}
