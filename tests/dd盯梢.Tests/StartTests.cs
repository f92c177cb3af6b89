/*
 * Runs the built program as a separate mono process from a private copy of its files. A personal
 * data folder is written next to that copy, and the tests inspect it. One test only checks that
 * startup stays alive. The other starts a local server first and sends the program's HTTP through
 * it as a proxy, so that a newer release is offered and downloaded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace dd盯梢.Tests
{
    /// <summary>
    /// Starts dd盯梢.exe itself, copied to a folder of its own, under the stand-in.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// A fresh GUID-named folder per test keeps each run's data folder apart from the others
        /// and from the build output.
        /// </summary>
        static string CopyProgram()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dd-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => f.EndsWith(".exe") || f.EndsWith(".dll") || f.EndsWith(".config")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            return folder;
        }

        static Process Start(string fileName, string arguments, string proxy = null)
        {
            // Standard output is redirected so the server's first line, which carries its port,
            // can be read.
            var info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            if (proxy != null)
                info.EnvironmentVariables["http_proxy"] = proxy;
            return Process.Start(info);
        }

        static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                // Fails the test after 60 seconds, checking every 200 ms.
                Assert.True(watch.Elapsed.TotalSeconds < 60, "timed out");
                System.Threading.Thread.Sleep(200);
            }
        }

        [Fact]
        public void WithoutANewerReleaseTheLoginWindowOpens()
        {
            string folder = CopyProgram();
            using (var program = Start("mono", "\"" + Path.Combine(folder, "dd盯梢.exe") + "\""))
            {
                // uuid.txt appearing in the data folder marks that startup got far enough. Exiting
                // early also ends the wait, and the next assert then fails.
                WaitFor(() => File.Exists(Path.Combine(folder, "dddingshao", "uuid.txt")) || program.HasExited);
                Assert.False(program.HasExited);
                program.Kill();
            }
            // The data folder records the folder the program ran from.
            Assert.Equal(folder, File.ReadAllText(Path.Combine(folder, "dddingshao", "path")));
        }

        [Fact]
        public void ANewerReleaseIsDownloadedIntoThePersonalFolder()
        {
            string folder = CopyProgram(), release = Path.Combine(folder, "release");
            Directory.CreateDirectory(release);
            File.WriteAllText(Path.Combine(release, "update.exe"), "新版本");
            File.WriteAllText(Path.Combine(release, "说明.txt"), "0.1.8");
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output until a folder holding stubs is found, taken as the
            // repository root.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // The server gets port 0 and the program folder, a certificate path from STANDIN_PFX,
            // the catalogue, the release folder and the version text 0.1.8.
            using (var server = Start("mono", string.Join(" ", "\"" + Path.Combine(root, "stubs/Server/bin/Debug/net48/StandInServer.exe") + "\"", "0", folder,
                Environment.GetEnvironmentVariable("STANDIN_PFX"), Path.Combine(root, "stubs/catalogue.json"), release, "0.1.8")))
            {
                // The port is the text after the last colon on the server's first output line.
                string port = server.StandardOutput.ReadLine().Split(':').Last();
                using (var program = Start("mono", "\"" + Path.Combine(folder, "dd盯梢.exe") + "\"", "http://127.0.0.1:" + port))
                {
                    // With a newer release offered, the program downloads it and exits on its own
                    // rather than opening the login window.
                    Assert.True(program.WaitForExit(60000));
                }
                server.Kill();
            }
            Assert.Equal("新版本", File.ReadAllText(Path.Combine(folder, "dddingshao", "update.exe")));
            Assert.Equal("0.1.8", File.ReadAllText(Path.Combine(folder, "dddingshao", "说明.txt")));
        }
    }
}
