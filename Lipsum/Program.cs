/*
 * Reads text from standard input, or from the command line when standard input is empty, and
 * replaces each run of ASCII letters with a random word of the same length from an embedded text
 * resource, carrying over capital letters. Main calls ProcessInput, which passes Input through
 * Expression.Replace with GetLipsumWord as the evaluator. Expression, Mill, Lipsum and Input are
 * built lazily and cached in static fields.
 */
using System;
using System.Text.RegularExpressions;
using System.Reflection;
using System.IO;

namespace Lipsum
{
    class Program
    {
        private static Regex _expression;
        private static Random _mill;
        private static string _lipsum;
        private static string _input;

        static Regex Expression
        {
            // Only ASCII letters match, so digits, punctuation and whitespace pass through
            // unchanged.
            get { if (_expression == null) { _expression = new Regex("[a-zA-Z]+"); } return _expression; }
            set { _expression = value; }
        }
        static Random Mill
        {
            get { if (_mill == null) { _mill = new Random(); } return _mill; }
            set { _mill = value; }
        }
        static string Lipsum
        {
            // If the resource is missing, the null stream makes StreamReader throw, and Main
            // prints that exception.
            get { if (string.IsNullOrEmpty(_lipsum)) { Assembly a = Assembly.GetExecutingAssembly(); StreamReader reader = new StreamReader(a.GetManifestResourceStream("Lipsum.Lipsum.txt")); _lipsum = reader.ReadToEnd(); } return _lipsum; }
            set { _lipsum = value; }
        }
        static string Input
        {
            get { if (string.IsNullOrEmpty(_input)) { _input = GetInput(); } return _input; }
            set { _input = value; }
        }
        static string GetInput()
        {
            Stream stream = Console.OpenStandardInput();
            StreamReader s = new StreamReader(stream);
            string ret = s.ReadToEnd();
            if (string.IsNullOrEmpty(ret))
            {
                string program = Environment.GetCommandLineArgs()[0];
                // Cuts the program path and its closing quote, if any, from the raw command line,
                // then trims blanks and quotes.
                ret = Environment.CommandLine.Substring(Environment.CommandLine.LastIndexOf(program) + program.Length).TrimStart('\"').Trim().Trim(new Char[] { '\"' });
            }
            return ret;
        }

        static int Choose(params string[] options)
        {
            formOption form = new formOption();
            form.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2;
            form.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2;
            return 0;
        }

        static string GetLipsumWord(Match match)
        {
            // Matches whole words of exactly the match's length, so "Hello" can yield "ipsum" but
            // never a slice of a longer word; \w also admits digits and underscores.
            Regex lipsumRegex = new Regex(@"(\b\w{" + match.Length + @"}(?=\b))");
            MatchCollection lipsumMatchCollection = lipsumRegex.Matches(Lipsum);
            int matchCount = lipsumMatchCollection.Count;
            // With no word of that length in the resource, the original word is kept.
            if (matchCount == 0)
                return match.ToString();

            char[] matchChars = match.ToString().ToCharArray();
            char[] lipsumChars = lipsumMatchCollection[Mill.Next(0, matchCount)].ToString().ToCharArray();

            // Both words have the same length, so indexing is in range; only capitals are copied,
            // so "HeLLo" with "ipsum" gives "IpSUm".
            for (int j = 0; j < match.Length; j++)
            {
                if (char.IsUpper(matchChars[j]))
                {
                    lipsumChars[j] = char.ToUpper(lipsumChars[j]);
                }
            }
            return new string(lipsumChars);
        }

        static void Main(string[] args)
        {
            try
            {
                string output = ProcessInput();
                Console.Write(output);
            }
            catch (Exception ex)
            {
                // The exception text goes to standard output in place of the result.
                Console.Write(ex);
            }
        }

        static string ProcessInput()
        {
            string output = Expression.Replace(Input, GetLipsumWord);

            return output;
        }
    }
}
