// Starts the store stand-in (stubs/StoreServer) on a free port for the store protocol tests and
// points the program's web requests at it through http_proxy, as a run of the program does.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BriviVik.DB;
using BriviVik.Mgmt;
using Xunit;

namespace BriviVik.Tests
{
    public class StoreServerFixture : IDisposable
    {
        readonly string exe, state, home;
        readonly Process server;

        public StoreServerFixture()
        {
            // The stub is built next to this project: tests/BriviVik.Tests/bin/<Configuration>/net48/
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string configuration = new DirectoryInfo(bin).Parent.Name;
            exe = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", "..", "stubs", "StoreServer", "bin", configuration, "net48", "StoreServer.exe"));
            state = TestUtil.NewTempDir("store-state");

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = Run("serve", "--port", port.ToString());
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);

            // The program's folders and database, under a home of their own.
            home = TestUtil.NewTempDir("store-home");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            ConfigPath.initPath();
            if (SQLManager.createDB())
            {
                var dbcon = SQLManager.open();
                new DBHelper().Create(dbcon);
                dbcon.Close();
            }
        }

        Process Run(params string[] args)
        {
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args) + " --state \"" + state + "\"") { UseShellExecute = false });
        }

        /// <summary>Records a purchase or an OTP with the stub's own command.</summary>
        public void Record(params string[] args)
        {
            Process p = Run(args);
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(state, true);
            Directory.Delete(home, true);
        }
    }

    [CollectionDefinition("store")]
    public class StoreCollection : ICollectionFixture<StoreServerFixture>
    {
    }
}
