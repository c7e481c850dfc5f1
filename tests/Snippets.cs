/*
 * Finds the built snippet and tray programs under the solution root and runs them in mono as
 * separate processes, returning what they write to standard output. Exe builds the path to a
 * program, Copy places a program, or any file, into a folder of its own with an optional
 * appSettings .config, and Run launches it. Test parallelization is switched off for the assembly,
 * so the test classes run one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALSAFEN.Tests
{
    // Runs the snippet programs as a user does: mono NAME.exe, input piped in or on the command line.
    public static class Snippets
    {
        public static readonly string Root = FindRoot();
        /// <summary>
        /// The name of the folder above the test output folder, for example "Debug" for
        /// …/bin/Debug/net48, is reused to find the programs built in the same configuration.
        /// </summary>
        static readonly string Configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test output folder until a folder holds VALSAFEN.slnx. If none
            // does, Parent becomes null and the next step throws.
            while (!File.Exists(Path.Combine(dir.FullName, "VALSAFEN.slnx")))
                dir = dir.Parent;
            return dir.FullName;
        }

        public static string Exe(string name)
        {
            return Path.Combine(Root, name, "bin", Configuration, "net48", name + ".exe");
        }

        // A copy of the program in a folder of its own, with the given .config or none.
        public static string Copy(string exe, string config, string dir = null)
        {
            // Without a dir, a new temp folder named with a GUID in "N" form (32 hex digits) keeps
            // each copy apart.
            dir = dir ?? Path.Combine(Path.GetTempPath(), "valsafen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var copy = Path.Combine(dir, Path.GetFileName(exe));
            // Overwrites a file of the same name, so repeated copies into one dir succeed.
            File.Copy(exe, copy, true);
            if (config != null)
                File.WriteAllText(copy + ".config", "<?xml version=\"1.0\"?><configuration><appSettings>" + config + "</appSettings></configuration>");
            return copy;
        }

        public static string Run(string exe, string input, string args = "")
        {
            // Extra arguments are appended after the quoted exe path as they are, so they are
            // split at their spaces.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // Mono's MONO_IOMAP=all lets the programs use paths whose case or separators differ
            // from the files on disk.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(info))
            {
                process.StandardInput.Write(input);
                // Closing stdin marks the end of the input, which a program reading to the end
                // needs before it can finish.
                process.StandardInput.Close();
                // Output is read to the end before WaitForExit, so a child that fills the pipe is
                // never left waiting on it. Standard error is not captured.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
