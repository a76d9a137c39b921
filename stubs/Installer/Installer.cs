// Stand-in for the store's installer of a new program version (downloadFileUrl of the version
// check), which AppUpdateForm downloads and starts. No new version exists here: it records that
// it ran, with its path and time, in $INSTALLER_LOG (default /tmp/installer.log), and ends.
using System;
using System.IO;

static class Installer
{
    static void Main()
    {
        string log = Environment.GetEnvironmentVariable("INSTALLER_LOG");
        File.AppendAllText(string.IsNullOrEmpty(log) ? "/tmp/installer.log" : log,
            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\tinstaller ran\t" + typeof(Installer).Assembly.Location + "\n");
    }
}
