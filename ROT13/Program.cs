/*
 * Reads all of standard input, or the command-line arguments joined without separators when input
 * is empty, and writes it with each ASCII letter rotated 13 places, case kept.
 */
using System;
using System.IO;
using System.Text;

namespace ROT13 {
    class Program {
        static void Main(string[] args) {
            string text = GetInput(args);
            Console.Write(ROT13(text));
        }

        static string GetInput(string[] args) {
            // ReadToEnd waits for standard input to close, so args are used only after input ends
            // empty.
            Stream s = Console.OpenStandardInput();

            var sr = new StreamReader(s);

            // Read everything first.
            string text = sr.ReadToEnd();

            if (String.IsNullOrEmpty(text))
              text = String.Join(String.Empty, args);

            return text;
        }

        public static string ROT13(string text) {
            int shift = 13;
            StringBuilder sb = new StringBuilder(text.Length);

            for (int i = 0; i < text.Length; i++) {
                char c = text[i];

                // The c < 128 test keeps non-ASCII letters, such as accented ones, out of the
                // A-to-Z arithmetic.
                if (char.IsLetter(c) && c < 128) {
                    char d = char.ToUpperInvariant(c);
                    int alphabetIndex = d - 'A';

                    // FYI, in (a % b) if a is negative result is nevative.
                    // this is different from mathematical modulos.
                    int shiftKey = (alphabetIndex + shift + 26) % 26;

                    char shiftedChar = (char)(shiftKey + 65);

                    if (char.IsLower(c)) {
                        shiftedChar = char.ToLowerInvariant(shiftedChar);
                    }

                    sb.Append(shiftedChar);
                } else {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }
}
