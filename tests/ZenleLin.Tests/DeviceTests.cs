using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The app as a user starts it: the device stand-in boots AppMain and its Setup, starts the launcher
    /// activity and prints the screens, on a clean data folder.
    /// </summary>
    public class DeviceTests
    {
        static string RunDevice(string dataFolder, string input)
        {
            var testFolder = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var configuration = testFolder.Parent.Name;
            var root = testFolder;
            while (!File.Exists(Path.Combine(root.FullName, "ZenleLin.sln")))
            {
                root = root.Parent;
            }
            var device = Path.Combine(root.FullName, "stubs", "Device", "bin", configuration, testFolder.Name, "Device.dll");

            var start = new ProcessStartInfo("dotnet", "\"" + device + "\" --data \"" + dataFolder + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000));
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        [Fact]
        public void TheAppBootsOnTheDeviceToTheSplashAndTheEulaThenAcceptOpensActivation()
        {
            var data = Path.Combine(Path.GetTempPath(), "zenlelin-tests", Guid.NewGuid().ToString("N"));

            var output = RunDevice(data, "tap 2\nquit\n");

            var splash = output.IndexOf("== Work Request ==", StringComparison.Ordinal);
            var eula = output.IndexOf("END-USER LICENSE AGREEMENT", StringComparison.Ordinal);
            var activation = output.IndexOf("(hint: enter url)", StringComparison.Ordinal);
            Assert.True(splash >= 0 && output.IndexOf("3.0.09", splash, StringComparison.Ordinal) > splash, output);
            Assert.True(eula > splash && output.IndexOf("Accept", eula, StringComparison.Ordinal) > eula, output);
            Assert.True(activation > eula, output);
            foreach (var field in new[] { "(hint: enter customer id)", "(hint: enter site id)", "(hint: enter code)" })
            {
                Assert.True(output.IndexOf(field, activation, StringComparison.Ordinal) > 0, field);
            }

            Directory.Delete(data, true);
        }
    }
}
