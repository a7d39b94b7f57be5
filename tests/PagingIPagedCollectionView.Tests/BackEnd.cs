/*
 * Shares one running back end among the test classes of the BackEnd collection: the fixture runs
 * the start script, polls Default.aspx until it answers, and kills the script after the
 * collection's last test.
 */
namespace PagingIPagedCollectionView.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Threading;
    using Xunit;

    /// <summary>
    /// Starts the back end the README's way (the script start at the root) for the tests, and
    /// stops it after them.
    /// </summary>
    public sealed class BackEnd : IDisposable
    {
        public const string Url = "http://localhost:8080/";

        private readonly Process start;

        public BackEnd()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one folder at a time from the test binaries until a folder holds the start
            // script.
            while (!File.Exists(Path.Combine(root, "start")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            this.start = Process.Start(new ProcessStartInfo("bash", "start") { WorkingDirectory = root, UseShellExecute = false });
            // Polls every half second; after 120 failed tries the filter stops matching and the
            // next WebException escapes, so startup fails after about a minute.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    Get("Default.aspx");
                    return;
                }
                catch (WebException) when (tries < 120)
                {
                    Thread.Sleep(500);
                }
            }
        }

        public static string Get(string path)
        {
            using (var client = new WebClient())
            {
                return client.DownloadString(Url + path);
            }
        }

        public void Dispose()
        {
            // kill sends its default signal to the script's process only.
            Process.Start("kill", this.start.Id.ToString()).WaitForExit();
            this.start.WaitForExit();
        }
    }

    [CollectionDefinition("BackEnd")]
    public sealed class BackEndCollection : ICollectionFixture<BackEnd>
    {
    }
}
