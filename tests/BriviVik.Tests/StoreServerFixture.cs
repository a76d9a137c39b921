// Starts the store stand-in (stubs/StoreServer) on a free port for the store protocol tests and
// points the program's web requests at it through http_proxy, as a run of the program does.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BriviVik.Mgmt;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BriviVik.Tests
{
    public class StoreServerFixture : IDisposable
    {
        readonly string exe, state, data, home;
        readonly Process server;

        public StoreServerFixture()
        {
            // The stub is built next to this project: tests/BriviVik.Tests/bin/<Configuration>/net48/
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string configuration = new DirectoryInfo(bin).Parent.Name;
            exe = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", "..", "stubs", "StoreServer", "bin", configuration, "net48", "StoreServer.exe"));
            state = TestUtil.NewTempDir("store-state");

            // The shipped data, with a dozen more catalogue books (NX2001..NX2012, NS0001's files)
            // and two more readers, for lists of many pages and for rentals of their own.
            data = TestUtil.NewTempDir("store-data");
            Copy(Path.Combine(Path.GetDirectoryName(exe), "data"), data);
            var books = JArray.Parse(File.ReadAllText(Path.Combine(data, "books.json")));
            for (int i = 2001; i <= 2012; i++)
            {
                books.Add(new JObject { ["bookNo"] = i.ToString(), ["bookCode"] = "NX" + i, ["bookName"] = "목록 " + i, ["bookWriter"] = "작가", ["publishCompany"] = "예시출판", ["bookContent"] = "", ["isExEbook"] = "N" });
                Copy(Path.Combine(data, "books", "NS0001"), Path.Combine(data, "books", "NX" + i));
            }
            File.WriteAllText(Path.Combine(data, "books.json"), books.ToString());
            File.AppendAllText(Path.Combine(data, "users.txt"), "lister\tlisterpw\tuser\nrenter\trenterpw\tuser\n");

            int port = TestUtil.FreePort();
            server = Run("serve", "--port", port.ToString());
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            // Also when a test has read the default proxy before, which fixes it from the
            // environment of that time.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);

            // The program's folders, database and fonts, under a home of their own.
            home = ProgramStart.Start(ConfigValue.UnknownOwnerId);
        }

        static void Copy(string from, string to)
        {
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(to + f.Substring(from.Length)));
                File.Copy(f, to + f.Substring(from.Length));
            }
        }

        Process Run(params string[] args)
        {
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args) + " --state \"" + state + "\" --data \"" + data + "\"") { UseShellExecute = false });
        }

        /// <summary>Records a purchase or an OTP with the stub's own command.</summary>
        public void Record(params string[] args)
        {
            Process p = Run(args);
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        /// <summary>The lines of one of the stub's state files (openlog.txt, purchases.txt, ...).</summary>
        public string[] StateLines(string file)
        {
            string path = Path.Combine(state, file);
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(state, true);
            Directory.Delete(data, true);
            Directory.Delete(home, true);
        }
    }

    [CollectionDefinition("store")]
    public class StoreCollection : ICollectionFixture<StoreServerFixture>
    {
    }
}
