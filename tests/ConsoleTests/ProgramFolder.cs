using System;
using System.Diagnostics;
using System.IO;

namespace ConsoleTests
{
    /// <summary>
    /// A temporary folder holding copies of built programs from the shared output folder, run there with mono.
    /// </summary>
    internal sealed class ProgramFolder : IDisposable
    {
        private static readonly string ProgramsFolder =
            Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "bin"));

        public ProgramFolder(params string[] files)
        {
            Folder = Path.Combine(Path.GetTempPath(), "ConsoleTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            foreach (var file in files)
            {
                File.Copy(Path.Combine(ProgramsFolder, file), Path.Combine(Folder, file));
            }
        }

        public string Folder { get; }

        /// <summary>
        /// Runs the program with MONO_IOMAP=all, feeds it a line on standard input (if it still reads it) and returns what it printed.
        /// </summary>
        public string Run(string exe, string arguments, string environmentName = null, string environmentValue = null)
        {
            var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(Folder, exe) + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = Folder
            };
            startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (environmentName != null)
            {
                startInfo.EnvironmentVariables[environmentName] = environmentValue;
            }

            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                try
                {
                    process.StandardInput.WriteLine();
                    process.StandardInput.Close();
                }
                catch (IOException)
                {
                    // The program exited without reading its input.
                }

                if (!process.WaitForExit(30000))
                {
                    process.Kill();
                    throw new TimeoutException(exe + " did not exit");
                }

                return output.Result;
            }
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
