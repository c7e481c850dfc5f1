/*
 * Replaces words in a text according to rules held in the application's app settings, then writes
 * the result to standard output. Initialize must run first: it turns the settings into a regex, a
 * case flag and a map from matched text to replacement. The text comes from standard input, or
 * from the rest of the command line when standard input is empty. Every regex match is passed to
 * Replace, which swaps it only when its text is a key in the map. Any exception is written to the
 * console instead of a result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Specialized;
using System.Configuration;
using System.Text.RegularExpressions;

namespace RegexReplace
{
    class Program
    {
        private static Regex _expression;

        public static Regex Expression
        {
            get
            {
                if (_expression == null)
                {
                    // With this default, matches are runs of word characters, so "Hello world"
                    // with replace_hello=Hi and ignorecase true becomes "Hi world".
                    _expression = new Regex(@"\w+");
                }
                return _expression;
            }
            set { _expression = value; }
        }

        private static Dictionary<string, string> _replacements;

        public static Dictionary<string, string> Replacements
        {
            get
            {
                if (_replacements == null)
                {
                    _replacements = new Dictionary<string, string>();
                }
                return _replacements;
            }
            set { _replacements = value; }
        }

        private static bool _ignoreCase;

        public static bool IgnoreCase
        {
            get { return _ignoreCase; }
            set { _ignoreCase = value; }
        }

        private static String _input;

        public static String Input
        {
            get
            {
                // An empty result is not cached, so each later read of Input calls GetInput again.
                if (string.IsNullOrEmpty(_input))
                {
                    _input = GetInput();
                }
                return _input;
            }
            set { _input = value; }
        }

        //convert config to workable objects
        private static void Initialize()
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // Reading ignorecase before the loop lets replace_ keys that come before it still be
            // lowercased. A missing setting gives false; a value that is not a boolean throws and
            // is reported by Main.
            IgnoreCase = Convert.ToBoolean(settings["ignorecase"]);

            for (int i = 0; i < settings.Count; i++)
            {
                string setting = settings.GetKey(i);
                // Only the first value of a repeated key is used.
                string value = settings.GetValues(i)[0];

                if (setting.ToLower().Equals("match"))
                {
                    // This only changes what counts as a match; ignorecase does not make the regex
                    // itself case-insensitive.
                    Expression = new Regex(value);
                }
                else if (setting.ToLower().Equals("ignorecase"))
                {
                    IgnoreCase = Convert.ToBoolean(value);
                }
                else if (setting.ToLower().StartsWith("replace_"))
                {
                    // The 8 strips the "replace_" prefix. Keys are lowercased when ignorecase is
                    // set. Two keys equal after lowercasing throw on Add.
                    string key = (IgnoreCase == true ? setting.Remove(0, 8).ToLower() : setting.Remove(0, 8));
                    Replacements.Add(key, value);
                }
            }
        }

        private static string GetInput()
        {
            Stream inputStream = Console.OpenStandardInput();
            StreamReader input = new StreamReader(inputStream);
            // ReadToEnd blocks until standard input is closed.
            string inputString = input.ReadToEnd();
            if (string.IsNullOrEmpty(inputString))
            {
                string exeName = Environment.GetCommandLineArgs()[0];
                // Skips past the executable name in the raw command line and its closing quote, if
                // any, so the rest of the line is used verbatim rather than the split args.
                string cmdLine = Environment.CommandLine.Substring(Environment.CommandLine.LastIndexOf(exeName) + exeName.Length).TrimStart('"').Trim();
                inputString = cmdLine.Trim('"');
            }
            return inputString;
        }

        //called for each match
        private static string Replace(Match match)
        {
            string key = (IgnoreCase == true ? match.ToString().ToLower() : match.ToString());
            if (Replacements.ContainsKey(key))
            {
                // Match.Result expands substitutions such as $0 or $1 in the configured value
                // against this match.
                return match.Result(Replacements[key]);
            }
            else
            {
                return match.ToString();
            }
        }

        static void Main(string[] args)
        {
            try
            {
                Initialize();
                // Initialize has to come first, because Replace reads IgnoreCase and Replacements.
                String result = Expression.Replace(Input, Replace);
                Console.Write(result);
            }
            catch (Exception ex)
            {
                // The exception text goes to standard output, the same stream as a normal result.
                Console.Write(ex);
            }
        }
    }
}
