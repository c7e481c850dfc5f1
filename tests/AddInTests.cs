using System;
using System.IO;
using System.Linq;
using EnvDTE;
using Extensibility;
using VALSAFEN.VSA;
using VisualStudio;
using Xunit;

namespace VALSAFEN.Tests
{
    // The add-in VALSAFEN.VSA, called as Visual Studio calls it, with the stand-in host.
    public class AddInTests : IClassFixture<MyValsafen>
    {
        readonly MyValsafen folder;
        /// <summary>
        /// Named after Connect's full type name, which the host puts, with a dot, in front of every
        /// command name it makes.
        /// </summary>
        readonly Host host = new Host(typeof(Connect).FullName);
        readonly Connect addin = new Connect();
        Array custom = new object[0];

        public AddInTests(MyValsafen folder)
        {
            this.folder = folder;
            Connect.MyValsafenPath = new DirectoryInfo(folder.Folder);
            addin.OnConnection(host.Application, ext_ConnectMode.ext_cm_Startup, host.AddIn, ref custom);
        }

        HostBar Snippets
        {
            get { return host.Bar("Snippets on Steroids"); }
        }

        string[] Captions(HostBar bar)
        {
            return bar.Controls.Select(c => c.Caption).ToArray();
        }

        HostControl Snippet(string category, string name)
        {
            return Snippets.Controls.Single(c => c.Caption == category).Popup.Controls.Single(c => c.Caption == name);
        }

        vsCommandStatus Status(string command)
        {
            // Starts as Unsupported, so that is the result unless QueryStatus writes another
            // value.
            var status = vsCommandStatus.vsCommandStatusUnsupported;
            object text = null;
            addin.QueryStatus(command, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
            return status;
        }

        bool Exec(string command)
        {
            object varIn = null, varOut = null;
            var handled = false;
            addin.Exec(command, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
            return handled;
        }

        [Fact]
        public void OnConnectionBuildsASubMenuPerCategoryAndACommandPerSnippet()
        {
            Assert.Equal(new[] { "Snippets on Steroids" }, Captions(host.Bar("Code Window")));
            // The categories are compared after sorting, while the snippets inside each category
            // must appear in exactly the order given.
            Assert.Equal(new[] { "Code", "Text" }, Captions(Snippets).OrderBy(c => c));
            Assert.Equal(new[] { "Upper", "Reverse", "Web" }, Captions(host.Bar("Code")));
            Assert.Equal(new[] { "ROT13", "Chain" }, Captions(host.Bar("Text")));

            // Before "My VALSAFEN" is made, the menu is empty.
            var other = new Host(typeof(Connect).FullName);
            // MyValsafenPath is static, so this change outlives the test; each test's constructor
            // sets it back to the fixture folder before connecting.
            Connect.MyValsafenPath = new DirectoryInfo(Path.Combine(folder.Folder, "Missing"));
            new Connect().OnConnection(other.Application, ext_ConnectMode.ext_cm_Startup, other.AddIn, ref custom);
            Assert.Empty(other.Bar("Snippets on Steroids").Controls);
        }

        [Fact]
        public void TheCommandNameCarriesTheSnippetsPathAndALoadAgainFindsItsControl()
        {
            var control = Snippet("Text", "ROT13");
            var path = Path.Combine(folder.Folder, "Text", "ROT13.valsafen");
            // The tag is the snippet's full path with each character written as four hex digits of
            // its UTF-16 code, so "C:\" would give "0043003A005C"; the Cyrillic folder in the path
            // checks non-Latin characters.
            Assert.Equal(string.Concat(path.Select(c => ((int)c).ToString("X4"))), control.Tag);
            Assert.Equal(host.ProgID + "." + control.Tag, control.Command.Name);

            var count = host.Commands.Count;
            // A second connection after startup must add no command; the count must stay the same.
            addin.OnConnection(host.Application, ext_ConnectMode.ext_cm_AfterStartup, host.AddIn, ref custom);
            Assert.Equal(count, host.Commands.Count);
        }

        [Fact]
        public void QueryStatusShowsASnippetOnlyWhereTextIsSelected()
        {
            var command = Snippet("Text", "ROT13").Command.Name;
            host.Selection = "x";
            Assert.Equal(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled, Status(command));
            host.Selection = "";
            Assert.Equal(vsCommandStatus.vsCommandStatusInvisible, Status(command));
            host.Selection = null;
            Assert.Equal(vsCommandStatus.vsCommandStatusInvisible, Status(command));
            Assert.Equal(vsCommandStatus.vsCommandStatusUnsupported, Status("Other.AddIn.Command"));
        }

        [Fact]
        public void ExecPutsTheSnippetsOutputInPlaceOfTheSelection()
        {
            host.Selection = "Hello";
            // ROT13 moves each letter 13 places: H→U, e→r, l→y, o→b, giving "Uryyb".
            Assert.True(Exec(Snippet("Text", "ROT13").Command.Name));
            Assert.Equal("Uryyb", host.Selection);
            host.Selection = "Hello";
            // Chain runs ROT13 and then Upper, so "Hello" becomes "Uryyb" and then "URYYB".
            Exec(Snippet("Text", "Chain").Command.Name);
            Assert.Equal("URYYB", host.Selection);
        }

        [Fact]
        public void ExecLeavesAnEmptySelectionAndOtherAddInsCommands()
        {
            host.Selection = "";
            Assert.True(Exec(Snippet("Text", "ROT13").Command.Name));
            Assert.Equal("", host.Selection);
            host.Selection = "Hello";
            Assert.False(Exec("Other.AddIn.Command"));
            Assert.Equal("Hello", host.Selection);
        }

        [Fact]
        public void OnDisconnectionDeletesTheCommandsAndRemovesTheBar()
        {
            // Only the host's own "Code Window" bar is left, and it has no controls, so every
            // sub-menu and command is gone.
            addin.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom);
            Assert.Empty(host.Commands);
            Assert.Equal(new[] { "Code Window" }, host.Bars.Select(b => b.Name));
            Assert.Empty(host.Bar("Code Window").Controls);
        }

        [Fact]
        public void ExecuteSnippetRunsEachKindAsTheTrayDoes()
        {
            // The extensions give the kinds of snippet made by the fixture: a renamed executable,
            // C# source, VB source, C# fetched from a web address, and a chain.
            Assert.Equal("Uryyb", Connect.ExecuteSnippet(Path.Combine(folder.Folder, "Text", "ROT13.valsafen"), "Hello"));
            Assert.Equal("HELLO", Connect.ExecuteSnippet(Path.Combine(folder.Folder, "Code", "Upper.scs"), "Hello"));
            Assert.Equal("olleH", Connect.ExecuteSnippet(Path.Combine(folder.Folder, "Code", "Reverse.svb"), "Hello"));
            Assert.Equal("[Hello]", Connect.ExecuteSnippet(Path.Combine(folder.Folder, "Code", "Web.swb"), "Hello"));
            Assert.Equal("URYYB", Connect.ExecuteSnippet(Path.Combine(folder.Folder, "Text", "Chain.smx"), "Hello"));
            var big = new string('a', 300000);
            var echo = System.Threading.Tasks.Task.Run(() => Connect.ExecuteSnippet(Path.Combine(folder.Folder, "Echo.scs"), big));
            Assert.True(echo.Wait(60000) && echo.Result == big);
            // An empty source and a source that fails to compile give a message as the result, the
            // second with the C# compiler's "error CS" text.
            Assert.Equal("No code found in the snippet.", Connect.ExecuteSnippet(folder.Write("Empty.svb", ""), "x"));
            Assert.Contains("error CS", Connect.ExecuteSnippet(folder.Write("Bad.scs", "class B {"), "x"));
        }
    }
}
