/*
 * Starts a Windows Forms app. With a command-line argument, it runs one snippet task on input
 * gathered through formMain and shows the result in an output window. With no argument, or when
 * that path throws, it opens the main window instead. The Input property lazily reads standard
 * input, falling back to the raw command-line text after the program path.
 */
using System;
using System.Windows.Forms;

namespace VALSAFEN.Tray
{
    using System.Collections.Generic;
    using System.IO;

    class Program
    {
        private static string _input;
        /// <summary>
        /// Splits on CR, LF or CRLF, counting CRLF as one break. A trailing break adds an empty
        /// last line, so "a\r\nb\n" gives "a", "b", "". Empty text gives an empty array.
        /// </summary>
        private static string[] GetLines(string text)
        {
            var lines = new List<string>();
            int pos = 0;
            while (pos < text.Length)
            {
                int end = pos;
                while (end < text.Length)
                {
                    char ch = text[end];
                    if (ch == '\r' || ch == '\n')
                        break;
                    ++end;
                }
                var line = text.Substring(pos, end - pos);
                lines.Add(line);
                if (end < text.Length && text[end] == '\r')
                    ++end;
                if (end < text.Length && text[end] == '\n')
                    ++end;
                pos = end;
            }
            if (text.Length > 0 && (text[text.Length - 1] == '\r' || text[text.Length - 1] == '\n'))
                lines.Add(string.Empty);

            return lines.ToArray();
        }

        public static string Input
        {
            get
            {
                // An empty value counts as unset, so each get calls GetInput again until a
                // non-empty value is cached.
                if (string.IsNullOrEmpty(_input))
                    _input = GetInput();
                return _input;
            }
            set { _input = value; }
        }
        private static string GetInput()
        {
            var stream = Console.OpenStandardInput();
            var sr = new StreamReader(stream);
            string input = sr.ReadToEnd();
            if (string.IsNullOrEmpty(input))
            {
                // The program path is found by its last occurrence in the raw command line, and
                // everything after it is kept.
                var arg0 = Environment.GetCommandLineArgs()[0];
                // Skips past the program path and its closing quote, if any; the remainder is then
                // trimmed of spaces and quotes.
                var s = Environment.CommandLine.Substring(Environment.CommandLine.LastIndexOf(arg0) + arg0.Length).TrimStart('"').Trim();
                input = s.Trim('"');
            }

            return input;
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Any argument selects one-shot mode, and args[0] names the task.
                if (args.Length > 0)
                {
                    string task = args[0];
                    // Clipboard text, when present, is handed to GetScreenInput.
                    string input = Clipboard.ContainsText() ? formMain.GetScreenInput(Clipboard.GetText()) : formMain.GetScreenInput();
                    // Empty input ends the program without opening any window.
                    if (string.IsNullOrEmpty(input))
                        return;
                    string output = formMain.ExecuteSnippet(task, input);
                    var form = new formScreenOutput()
                    {
                        Output = output
                    };
                    Application.Run(form);
                    return;
                }
            }
            catch
            {
            }
            // Reached when there are no arguments or an exception was swallowed above.
            Application.Run(new formMain());
        }
    }
}
