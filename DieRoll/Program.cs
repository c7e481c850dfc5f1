/*
 * Reads text from standard input, or from the raw command line when stdin is empty, replaces each
 * dice expression such as "3d6" with the sum of that many random rolls, and writes the result or
 * any exception.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace DieRoll
{
    internal class Program
    {
        private static Random _random;

        private static string GetInput()
        {
            var stdin = Console.OpenStandardInput();
            var sr = new StreamReader(stdin);

            // ReadToEnd blocks until stdin closes, so an interactive console waits for
            // end-of-input.
            var input = sr.ReadToEnd();

            if (string.IsNullOrEmpty(input))
            {
                var arg0 = Environment.GetCommandLineArgs()[0];
                // Strips the executable path from the raw command line, keeping the arguments'
                // spacing; trimming quotes removes those left around a quoted path.
                input = Environment.CommandLine.Replace(arg0, string.Empty).Trim().Trim('"');
            }

            return input;
        }

        private static void Main(string[] args)
        {
            try
            {
                _random = new Random();
                var rx = new Regex(@"\d+d\d+");

                var payload = GetInput();
                if (string.IsNullOrEmpty(payload)) return;

                // Each pass replaces only the first match and rescans, so "2d6d4" can become "7d4"
                // and roll again.
                while (rx.Matches(payload).Count > 0)
                {
                    var matches = rx.Matches(payload);
                    payload = payload.Remove(matches[0].Index, matches[0].Length)
                        .Insert(matches[0].Index, RandomRoll(matches[0].Value));
                }

                Console.Write(payload);
            }
            catch (Exception ex)
            {
                Console.Write(ex);
            }
        }

        private static string RandomRoll(string roll)
        {
            var sp = roll.Split('d');
            var num = Convert.ToInt32(sp[0]);
            var sides = Convert.ToInt32(sp[1]);
            var val = 0;

            for (var i = 0; i < num; i++)
            {
                // The upper bound is exclusive, hence sides+1; "2d6" sums two values from 1 to 6.
                val += _random.Next(1, sides+1);
            }
            return val.ToString();
        }
    }
}
