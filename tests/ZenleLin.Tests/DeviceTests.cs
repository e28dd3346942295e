using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZenleLinServer;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The app as a user starts it: the device stand-in boots AppMain and its Setup, starts the launcher
    /// activity and prints the screens, on a clean data folder.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Runs the Device.dll built next to the tests, in the same configuration and framework
        /// folder, so the device has to be built before the tests run. The input is the whole
        /// command script and the return value is everything printed.
        /// </summary>
        static string RunDevice(string dataFolder, string input, string options = "")
        {
            // Without the trailing separator, Name is the framework folder and Parent is the
            // configuration folder of bin/<configuration>/<framework>.
            var testFolder = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var configuration = testFolder.Parent.Name;
            var root = testFolder;
            // Walks up from the test output folder to the folder holding the solution file, where
            // the stubs folder is.
            while (!File.Exists(Path.Combine(root.FullName, "ZenleLin.sln")))
            {
                root = root.Parent;
            }
            var device = Path.Combine(root.FullName, "stubs", "Device", "bin", configuration, testFolder.Name, "Device.dll");

            // The DLL and data paths are quoted so they may contain spaces. The options are
            // appended as they are.
            var start = new ProcessStartInfo("dotnet", "\"" + device + "\" --data \"" + dataFolder + "\" " + options)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            using (var process = Process.Start(start))
            {
                // All commands are written up front. Closing stdin then gives the device end of
                // input after the last one.
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                // The output is read to the end before waiting. A device blocked on a full output
                // pipe would otherwise never exit.
                var output = process.StandardOutput.ReadToEnd();
                // A device that hangs fails after two minutes instead of blocking the run.
                Assert.True(process.WaitForExit(120000));
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>Runs the device on a clean data folder against a server on a clean state folder: EULA, activation,
        /// login as jsmith, site MAIN and its first sync, then <paramref name="input"/>.</summary>
        static async Task<string> RunSignedIn(string input)
        {
            // A fresh device data folder and a fresh server state folder, so no run sees another's
            // activation or sync.
            var data = Path.Combine(Path.GetTempPath(), "zenlelin-tests", Guid.NewGuid().ToString("N"));
            var state = Path.Combine(Path.GetTempPath(), "zenlelin-tests", Guid.NewGuid().ToString("N"));
            // Port 0 lets the server pick a free port. Urls.First() is the address it actually
            // bound.
            var server = await Program.StartAsync(0, state);
            try
            {
                // The taps and typed fields follow the order in the summary: EULA, activation
                // (server address, customer, site, code), login, site MAIN and its first sync. The
                // test's input then runs on that signed-in Home.
                return RunDevice(data, "tap 2\ntype 1 " + server.Urls.First() + "\ntype 2 EVTEDEX\ntype 3 MAIN\ntype 4 1234\ntap 6\n"
                    + "type 1 jsmith\ntype 2 welcome1\ntap 4\ntap 4\n" + input);
            }
            finally
            {
                // The server is stopped and disposed before its state folder is deleted.
                await server.StopAsync();
                await server.DisposeAsync();
                Directory.Delete(data, true);
                Directory.Delete(state, true);
            }
        }

        [Fact]
        public void TheAppBootsOnTheDeviceToTheSplashAndTheEulaThenAcceptOpensActivation()
        {
            var data = Path.Combine(Path.GetTempPath(), "zenlelin-tests", Guid.NewGuid().ToString("N"));

            // Accepts the EULA and quits on the activation screen.
            var output = RunDevice(data, "tap 2\nquit\n");

            var splash = output.IndexOf("== Work Request ==", StringComparison.Ordinal);
            var eula = output.IndexOf("END-USER LICENSE AGREEMENT", StringComparison.Ordinal);
            var activation = output.IndexOf("(hint: enter url)", StringComparison.Ordinal);
            // The version must be printed after the splash title, not anywhere in the output.
            Assert.True(splash >= 0 && output.IndexOf("3.0.09", splash, StringComparison.Ordinal) > splash, output);
            Assert.True(eula > splash && output.IndexOf("Accept", eula, StringComparison.Ordinal) > eula, output);
            Assert.True(activation > eula, output);
            foreach (var field in new[] { "(hint: enter customer id)", "(hint: enter site id)", "(hint: enter code)" })
            {
                // Each field is searched only from the activation screen onwards.
                Assert.True(output.IndexOf(field, activation, StringComparison.Ordinal) > 0, field);
            }

            Directory.Delete(data, true);
        }

        [Fact]
        public async Task AfterTheFirstSyncTheLeftMenuOpensHomeWhoseTilesAndMenuComeFromTheSyncedAppMenu()
        {
            // EULA, activation, login, site MAIN and its first sync; Home (left menu), then its Open Inspections tile,
            // + and the Daily Equipment Check, its first question answered
            var output = await RunSignedIn("tap 7\ntap 17\ntap 14\ntap 6\ntap 3\nquit\n");

            // The device echoes each command as "> tap n". LastIndexOf finds the test's own taps,
            // not earlier ones in the sign-in script.
            var home = output.LastIndexOf("> tap 7", StringComparison.Ordinal);
            var tile = output.LastIndexOf("> tap 17", StringComparison.Ordinal);
            Assert.True(home > 0 && tile > home, output);
            // The last screen header before the tile tap is the Home screen drawn in answer to
            // "tap 7".
            var shown = output.LastIndexOf("\n==", tile, StringComparison.Ordinal);
            Assert.True(shown > home, output);
            var homeScreen = output.Substring(shown, tile - shown);
            foreach (var module in new[] { "Server Work", "My Work", "Unassigned Work", "New Work", "Scan Asset", "Open Inspections", "Pending Rounds", "Sync", "Print Queue" })
            {
                // each module once in the menu drawer and once as a tile
                Assert.Equal(2, homeScreen.Split('\n').Count(l => l.EndsWith("] " + module, StringComparison.Ordinal)));
            }
            Assert.Contains("[17] Open Inspections", homeScreen);
            // After the tile tap, the Open Inspections screen has its title followed by the plus
            // image numbered 14, which the script taps next.
            Assert.Contains("\n  Open Inspections\n  [14] image drawable/Plus", output.Substring(tile));

            // the inspection's second question: its back arrow is drawn
            Assert.Contains("[1] image drawable/BackArrowNew\n  Daily Equipment Check", output.Substring(output.LastIndexOf("> tap 3", StringComparison.Ordinal)));
        }

        [Fact]
        public async Task ATapOnAnOutboxRowRebuiltOnComingBackOpensThatItem()
        {
            // signed in at MAIN, a note on work order 1004 queued; the Sync Dashboard's outbox, its first row, back to
            // the list (its rows built anew) and the first row again
            var output = await RunSignedIn("tap 22\ntap 5\ntap 2\ntype 4 Lamp replaced\ntap 2\nback\nback\ntap 8\ntap 6\ntap 4\nback\ntap 4\nquit\n");

            // The last "> tap 4" is the tap on the rebuilt row. The outbox detail must follow it.
            Assert.Contains("Outbox Detail", output.Substring(output.LastIndexOf("> tap 4", StringComparison.Ordinal)));
        }

        [Fact]
        public void WhileTheScannerWaitsForACodeTheDeviceTakesTheNextCommandWithoutWaitingOut()
        {
            var data = Path.Combine(Path.GetTempPath(), "zenlelin-tests", Guid.NewGuid().ToString("N"));
            // If the device waited out the scanner, the run would take at least the 60 seconds of
            // --wait. The 45-second bound catches that.
            var watch = Stopwatch.StartNew();

            // the activation screen's Scan QR Code opens the scanner, which waits for the user
            var output = RunDevice(data, "tap 2\ntap 7\nscan XYZ\nquit\n", "--wait 60");

            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(45), output);
            // The scanned code reaches the waiting scanner and is rejected as a barcode.
            Assert.Contains("Invalid Barcode XYZ", output);

            Directory.Delete(data, true);
        }
    }
}
