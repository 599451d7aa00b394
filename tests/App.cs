using System;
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
