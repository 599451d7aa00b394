using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace teacher.Tests
{
    /// <summary>
    /// Starts the app through the start program in its own process, with its own data folder, feeds
    /// it commands and returns what the screen printed.
    /// </summary>
    sealed class App : IDisposable
    {
        public readonly string data = Path.Combine(Path.GetTempPath(), "teacher-test-" + Guid.NewGuid().ToString("N"));

        // More variables for the app's environment (say, http_proxy).
        public readonly Dictionary<string, string> environment = new Dictionary<string, string>();

        // A free user's second start opens on the full-version offer (no ad network here) and
        // closes it.
        public static readonly string[] PastAds = { "wait 16", "tap Закрыть", "wait 2" };

        public static string Root => Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));

        // The screen printed after the last run of the command.
        public static string After(string output, string command)
        {
            int at = output.LastIndexOf("> " + command + "\n", StringComparison.Ordinal);
            Assert.True(at >= 0, "no screen after " + command + ":\n" + output);
            int next = output.IndexOf("\n> ", at + 1, StringComparison.Ordinal);
            return next < 0 ? output.Substring(at) : output.Substring(at, next - at);
        }

        static string StartDll
        {
            get
            {
                // tests/bin/<configuration>/net10.0 → stubs/Start/bin/<configuration>/net10.0
                var dir = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
                string configuration = dir.Parent.Name;
                string root = dir.Parent.Parent.Parent.Parent.FullName;
                return Path.Combine(root, "stubs", "Start", "bin", configuration, dir.Name, "Start.dll");
            }
        }

        public string Run(params string[] commands)
        {
            var info = new ProcessStartInfo("dotnet", "\"" + StartDll + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            info.Environment["TEACHER_DATA"] = data;
            foreach (var variable in environment)
                info.Environment[variable.Key] = variable.Value;
            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                foreach (var command in commands)
                    process.StandardInput.WriteLine(command);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000), "the app did not quit");
                Assert.True(process.ExitCode == 0, "the app failed: " + error.Result);
                return output;
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(data))
                Directory.Delete(data, true);
        }
    }
}
