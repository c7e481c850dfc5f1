/*
 * Numbers each line of text from standard input, or from the raw command-line tail when standard
 * input is empty, and writes it to the console. Input fetches the text lazily, GetLines splits it
 * on CR, LF or CRLF, and Main prefixes each zero-padded number with the Start and End settings.
 */
using System;
using System.Configuration;
using System.IO;
using System.Collections.Generic;

namespace LineNumber
{
  class Program
  {
    private static string _input;

    static string[] GetLines(string text)
    {
      int prev = 0, curr;
      List<string> lines = new List<string>();
      // Each pass takes one line; prev ends past its terminator, so the next line starts there.
      for (curr = 0; curr < text.Length; curr = prev)
      {
        prev = curr;
        while (prev < text.Length)
        {
          char ch = text[prev];
          if (ch == '\r' || ch == '\n')
            break;
          prev++;
        }

        string s = text.Substring(curr, prev - curr);
        lines.Add(s);

        // Taking CR and then LF makes CRLF one break, while a lone CR or LF also ends a line, so
        // "a\r\n\nb" gives "a", "", "b".
        if (prev < text.Length && text[prev] == '\r')
          prev++;
        if (prev < text.Length && text[prev] == '\n')
          prev++;
      }

      // A trailing terminator adds a final empty line, so "a\n" gives "a" and "".
      if (text.Length > 0)
        if (text[text.Length - 1] == '\r' || text[text.Length - 1] == '\n')
          lines.Add(String.Empty);

      return lines.ToArray();
    }

    public static string Input
    {
      get
      {
        // Null or empty cached text is read again on each get.
        if (String.IsNullOrEmpty(_input))
        {
          // Read the input from Standard Input (if it exists)
          _input = GetInput();
        }

        return _input;
      }
      set { _input = value; }
    }

    private static string GetInput()
    {
      using (Stream inputStream = Console.OpenStandardInput())
      using (StreamReader reader = new StreamReader(inputStream))
      {
        string input = reader.ReadToEnd();

        // No StdIn input, read StdArg input.
        if (String.IsNullOrEmpty(input))
        {
          // Look for quote text in arguments
          // When passed as arguments, the multiline string argument is passed,
          // not on separate lines.
          string execName = Environment.GetCommandLineArgs()[0];
          // Taking arguments from the raw command line keeps their spacing and line breaks instead
          // of splitting them.
          int execPos = Environment.CommandLine.LastIndexOf(execName);
          // Skips the executable name and its closing quote, if any.
          int argStart = execPos + execName.Length;
          if (argStart <= Environment.CommandLine.Length)
            input = Environment.CommandLine.Substring(argStart).TrimStart('"').Trim().Trim('"');
          else
            input = String.Empty;
        }

        return input;
      }
    }

    static void Main(string[] args)
    {
      if (String.IsNullOrEmpty(Input))
        return;

      string sStart = "(";
      string sEnd = ") ";

      if (ConfigurationSettings.AppSettings["Start"] != null)
        sStart = ConfigurationSettings.AppSettings["Start"];

      if (ConfigurationSettings.AppSettings["End"] != null)
        sEnd = ConfigurationSettings.AppSettings["End"];

      string inputFormat = sStart + "{0}" + sEnd + "{1}";

      string[] lines = GetLines(Input);
      int lineCount = lines.Length;
      // Twelve lines give width 2, so the first line becomes "(01) ...".
      int digitCount = lineCount.ToString().Length;

      for (int i = 0; i < lines.Length; i++)
      {
        lines[i] = string.Format(inputFormat, (i + 1).ToString().PadLeft(digitCount, '0'), lines[i]);
      }

      // No terminator follows the last line.
      string s = String.Join("\r\n", lines);
      Console.Write(s);
    }
  }
}
