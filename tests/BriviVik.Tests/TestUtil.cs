using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BriviVik.Tests
{
    /// <summary>
    /// Shared helpers: a scratch folder, and the store's side of the DRM (AES-CBC, zero IV,
    /// PKCS7, key = UTF-8 bytes), which the client only ever decrypts.
    /// </summary>
    public static class TestUtil
    {
        /// <summary>
        /// A new folder, inside one folder for all tests: a path fault that deletes the parent of
        /// a data folder deletes nothing outside the tests' own.
        /// </summary>
        public static string NewTempDir(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "brivivik-tests", name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A loopback port that was free a moment ago.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static byte[] AesEncrypt(byte[] plain, string key)
        {
            using (var aes = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7, KeySize = 256, BlockSize = 128 })
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = new byte[16];
                using (var enc = aes.CreateEncryptor())
                {
                    return enc.TransformFinalBlock(plain, 0, plain.Length);
                }
            }
        }
    }
}
