/*
 * Runs each compiled snippet program through Snippets.Run and checks its text output, with one
 * test class per program. Input goes in on standard input, and an empty input with a third
 * argument makes a program use its command line instead. Copy gives a program a fresh .config, or
 * none at all, so tests can check settings-driven behavior and the programs' error messages.
 */
using System.Text.RegularExpressions;
using Xunit;
using static VALSAFEN.Tests.Snippets;

namespace VALSAFEN.Tests
{
    public class ROT13Tests
    {
        /// <summary>
        /// Resolved once per class to the build output that matches the configuration the tests
        /// themselves were built in.
        /// </summary>
        static readonly string Exe = Snippets.Exe("ROT13");

        [Fact]
        public void ShiftsLettersAndKeepsCase()
        {
            Assert.Equal("Uryyb, Jbeyq!", Run(Exe, "Hello, World!"));
        }

        [Fact]
        public void LeavesNonAsciiLettersAndReadsTheCommandLineWhenInputIsEmpty()
        {
            // Only ASCII letters rotate: c→p, a→n, f→s, while é is kept as is.
            Assert.Equal("pnsé", Run(Exe, "café"));
            // The three arguments a, b and c come out rotated as "nop", with no spaces between
            // them.
            Assert.Equal("nop", Run(Exe, "", "a b c"));
        }
    }

    public class CompilerTests
    {
        static readonly string Exe = Snippets.Exe("Compiler");

        [Fact]
        public void CompilesTheCodeInsideBaseClassAndPrintsItsOutput()
        {
            // The input is a statement that gets wrapped in the configured base class, compiled
            // and run, so 6 * 7 prints 42.
            Assert.Equal("42", Run(Exe, "Console.Write(6 * 7);"));
        }

        [Fact]
        public void PrintsTheCompilerMessagesWhenTheCodeDoesNotCompile()
        {
            // The program passes on the C# compiler's own messages, which carry the "error CS"
            // prefix.
            Assert.Contains("error CS", Run(Exe, "Console.Write(6 * );"));
        }

        [Fact]
        public void ReportsEmptyInputAndMissingSettings()
        {
            // Empty input is reported under the default configuration, before any setting is
            // consulted.
            Assert.Equal("ERROR: No code specified in input.", Run(Exe, ""));
            // Copy with a null config writes no .config beside the copy, so the program has no
            // Compiler setting.
            Assert.Equal("ERROR: No compiler specified in configuration.", Run(Copy(Exe, null), "Console.Write(1);"));
            // Only the Compiler key is given, so the check passes and the base class check is the
            // one that fails.
            Assert.Equal("ERROR: No base class information in configuration.", Run(Copy(Exe, "<add key=\"Compiler\" value=\"csc\"/>"), "Console.Write(1);"));
        }
    }

    public class DieRollTests
    {
        static readonly string Exe = Snippets.Exe("DieRoll");

        [Fact]
        public void ReplacesEachRollByItsTotal()
        {
            // With one-sided dice each die shows 1, so NdM totals N: "3d1" becomes 3 and "2d1"
            // becomes 2, while " and " stays.
            Assert.Equal("3 and 2", Run(Exe, "3d1 and 2d1"));
            var total = int.Parse(Run(Exe, "", "2d6"));
            // Two dice of 1..6 each give a total from 2 to 12.
            Assert.InRange(total, 2, 12);
        }

        [Fact]
        public void RollsAgainWhenATotalMergesIntoANewRoll()
        {
            // "2d1d1" becomes "2d1", then "2".
            Assert.Equal("2 x", Run(Exe, "2d1d1 x"));
        }

        [Fact]
        public void PrintsTheExceptionForCountsBeyondInt32()
        {
            // 99999999999 is beyond Int32.MaxValue (2147483647), and the program prints the
            // resulting exception rather than a total.
            Assert.Contains("OverflowException", Run(Exe, "99999999999d6"));
        }
    }

    public class LineNumberTests
    {
        static readonly string Exe = Snippets.Exe("LineNumber");

        [Fact]
        public void NumbersEachLine()
        {
            // Lines split on "\n" come back joined with "\r\n".
            Assert.Equal("(1) a\r\n(2) b", Run(Exe, "a\nb"));
            Assert.Equal("(1) abc", Run(Exe, "", "abc"));
        }

        [Fact]
        public void CountsLineBreaksAsTheCodeSplitsThem()
        {
            // "\r\n" is one break, "\n\r" two, and a trailing break adds an empty last line.
            Assert.Equal("(1) a\r\n(2) b\r\n(3) \r\n(4) c\r\n(5) ", Run(Exe, "a\r\nb\n\rc\n"));
        }

        [Fact]
        public void PadsNumbersToTheWidthOfTheLineCount()
        {
            // Ten lines need two digits, so 1 becomes "01". Splitting on '\n' leaves the "\r" on
            // every line but the last.
            var lines = Run(Exe, "1\n2\n3\n4\n5\n6\n7\n8\n9\n10").Split('\n');
            Assert.Equal("(01) 1\r", lines[0]);
            Assert.Equal("(10) 10", lines[9]);
        }

        [Fact]
        public void TakesStartAndEndFromItsConfiguration()
        {
            // Setting Start to "" and End to ": " replaces the "(" and ") " seen in the other
            // tests.
            var exe = Copy(Exe, "<add key=\"Start\" value=\"\"/><add key=\"End\" value=\": \"/>");
            Assert.Equal("1: x", Run(exe, "x"));
        }
    }

    public class LipsumTests
    {
        static readonly string Exe = Snippets.Exe("Lipsum");

        [Fact]
        public void ReplacesEachWordBySampleWordOfTheSameLengthKeepingCapitals()
        {
            var output = Run(Exe, "Hello world, HI!");
            // Each word keeps its length, its capitals (a leading capital or all capitals) and the
            // punctuation and spaces around it.
            Assert.Matches(new Regex("^[A-Z][A-Za-z]{4} [A-Za-z]{5}, [A-Z]{2}!$"), output);
            Assert.DoesNotMatch(new Regex("Hello|world"), output);
        }

        [Fact]
        public void KeepsWordsThatHaveNoSampleWordOfTheirLength()
        {
            // A 20-letter word has no sample word of its length, so it passes through unchanged.
            Assert.Equal("Supercalifragilistic", Run(Exe, "Supercalifragilistic"));
        }
    }

    public class RegexReplaceTests
    {
        static readonly string Exe = Snippets.Exe("RegexReplace");

        [Fact]
        public void ReplacesMatchesThatHaveAReplaceKey()
        {
            Assert.Equal("My favorite color", Run(Exe, "My favourite Colour"));
            Assert.Equal("favorite", Run(Exe, "", "favourite"));
            Assert.Equal("", Run(Exe, ""));
        }

        [Fact]
        public void MatchesCaseOnlyWithoutIgnoreCase()
        {
            // This config has no IgnoreCase key, so only "Cat" with a capital matches the key and
            // "cat" is left.
            var exe = Copy(Exe, "<add key=\"replace_Cat\" value=\"Dog\"/>");
            Assert.Equal("Dog cat", Run(exe, "Cat cat"));
        }

        [Fact]
        public void ExpandsGroupsOfTheConfiguredMatch()
        {
            // Every match of (\w+)@(\w+) is looked up by its text, so only "a@b" has a replace
            // key, and its value $2@$1 swaps the groups. "c@d" is left as it is.
            var exe = Copy(Exe, "<add key=\"match\" value=\"(\\w+)@(\\w+)\"/><add key=\"replace_a@b\" value=\"$2@$1\"/>");
            Assert.Equal("b@a c@d", Run(exe, "a@b c@d"));
        }

        [Fact]
        public void PrintsTheExceptionForABadPattern()
        {
            // "(" opens a group that never closes, so the pattern does not parse.
            Assert.Contains("ArgumentException", Run(Copy(Exe, "<add key=\"match\" value=\"(\"/>"), "x"));
        }
    }
}
