/*
 * Reads source text from standard input, or from the command-line arguments when standard input is
 * empty, and puts it into a template taken from the app settings. It writes the result to a
 * temporary file beside the executable and runs the configured compiler on it with any optional
 * switches. If an executable named Temporary.exe then exists there, it is renamed and run, and its
 * standard output is printed. Otherwise the compiler's output is printed. Errors go to the console
 * as text instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using System.Reflection;
namespace Compiler
{
    class Program
    {

        private static string _input;
        private static string Input { get => _input; set => _input = value;  }
        private static string GetMyPath()
        {
            // Location is the assembly's file path, so Parent is the folder that holds the
            // executable.
            return new DirectoryInfo(Assembly.GetExecutingAssembly().Location).Parent.FullName;
        }

        private static string GetInput()
        {
            return GetInput(new string[0]);
        }

        private static string GetInput(string[] args)
        {
            Stream inputStream = Console.OpenStandardInput();
            StreamReader inputStreamReader = new StreamReader(inputStream);
            string input = inputStreamReader.ReadToEnd();
            // ReadToEnd waits for end of input. The fallback joins the arguments with no
            // separator, so ["a", "b"] becomes "ab".
            if (string.IsNullOrEmpty(input))
                input = string.Join(string.Empty, args);
            return input;
        }

        static void Main(string[] args)
        {
            try
            {
                string input = GetInput(args);
                if (String.IsNullOrEmpty(input))
                {
                    Console.Write("ERROR: No code specified in input.");
                    return;
                }

                if (ConfigurationManager.AppSettings["Compiler"] == null)
                {
                    Console.Write("ERROR: No compiler specified in configuration.");
                    return;
                }

                string path = GetMyPath();
                string tempAppPath = path + "\\Temporary";
                // For folder D, the paths are D\Temporary.exe, D\Temporary.valsafen and
                // D\Temporary.xxx.
                var outputFile = tempAppPath + ".exe";
                var formattedOutputFile = tempAppPath + ".valsafen";
                var tempFile = tempAppPath + ".xxx";

                string compiler = ConfigurationManager.AppSettings["Compiler"];
                string switches = string.Empty;
                if (ConfigurationManager.AppSettings["CompilerSwitches"] != null)
                    switches = ConfigurationManager.AppSettings["CompilerSwitches"];
                if (ConfigurationManager.AppSettings["BaseClass"] == null)
                {
                    Console.Write("ERROR: No base class information in configuration.");
                    return;
                }

                // Every occurrence of the %%CUSTOMCODE%% marker is replaced with the input.
                string bc = ConfigurationManager.AppSettings["BaseClass"].Replace("%%CUSTOMCODE%%", input);
                if (File.Exists(formattedOutputFile))
                    File.Delete(formattedOutputFile);
                StreamWriter sw = new StreamWriter(tempFile);
                sw.Write(bc);
                sw.Close();
                // The compiler process inherits this working directory, and outputFile is checked
                // in this folder afterwards.
                Directory.SetCurrentDirectory(path);
                // Quotes keep a path with spaces as one argument. Trim drops the trailing space
                // when switches is empty.
                string compilerOutput = ExecuteProcess(compiler, ("\"" + tempFile + "\" " + switches).Trim());
                if (File.Exists(tempFile))
                    File.Delete(tempFile);

                if (File.Exists(outputFile))
                {
                    if (File.Exists(formattedOutputFile))
                        File.Delete(formattedOutputFile);
                    // Retries the move until the source is gone and swallows every exception, so a
                    // file that is still locked just gets tried again.
                    while (File.Exists(outputFile))
                        try { File.Move(outputFile, formattedOutputFile); } catch { }
                    Console.Write(ExecuteProcess(formattedOutputFile, string.Empty));
                } else
                    Console.Write(compilerOutput);
            } catch (Exception ex)
            {
                Console.Write(ex);
            }
        }
        /// <summary>
        /// Reads all standard output before waiting for exit, then returns it. Standard error is
        /// not captured. A failure returns the exception text, which Main prints like normal
        /// output.
        /// </summary>
        private static string ExecuteProcess(string file, string args)  
        {
            try
            {
                var proc = new Process
                {
                    StartInfo = new ProcessStartInfo()
                    {
                        FileName = file,
                        Arguments = args,
                        RedirectStandardOutput = true,
                        UseShellExecute = false,
                        CreateNoWindow = true
                    }
                };

                proc.Start();
                var sr = proc.StandardOutput;
                var s = sr.ReadToEnd();
                sr.Close();
                proc.WaitForExit();
                proc.Close();
                return s;
            } catch (Exception ex)
            {
                return ex.ToString();
            }
        }
    }
}
