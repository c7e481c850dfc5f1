/*
 * Drives the tray window formMain inside the test process, reading its private controls by field
 * name and calling its private handlers through helpers imported from MyValsafen. xUnit builds one
 * MyValsafen per class, whose folder holds the sample snippets, and a new test instance per test,
 * so each test gets a freshly shown form that Dispose removes. Tests that change the shared
 * folder, such as the config edit, write the original content back. Dialogs and message boxes are
 * answered by actions registered with When, Choose and MessageBoxText before the step that opens
 * them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALSAFEN.Tray;
using Xunit;
using static VALSAFEN.Tests.MyValsafen;

namespace VALSAFEN.Tests
{
    public class TrayTests : IClassFixture<MyValsafen>, IDisposable
    {
        readonly MyValsafen folder;
        readonly formMain form;

        public TrayTests(MyValsafen folder)
        {
            this.folder = folder;
            form = new formMain();
            // The form is shown so that child controls report Visible as true, which the split
            // container check relies on.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        TreeView Tree
        {
            // Controls are looked up by field name on each use, so these properties follow the
            // current form.
            get { return Get<TreeView>(form, "tvMain"); }
        }

        TextBox In
        {
            get { return Get<TextBox>(form, "txtSnippetIn"); }
        }

        TextBox Out
        {
            get { return Get<TextBox>(form, "txtSnippetOut"); }
        }

        ToolStripMenuItem Menu(string name)
        {
            return Get<ToolStripMenuItem>(form, name);
        }

        // Selects a node as a click does.
        void Select(TreeNode node)
        {
            Tree.SelectedNode = node;
            // The handler is called directly with a mouse action, after SelectedNode is set, so
            // the handler and the tree agree on the selection.
            Call(form, "tvMain_AfterSelect", Tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
        }

        TreeNode Snippet(string category, string name)
        {
            // First throws if the category or the snippet is absent, which fails the test at this
            // point.
            return Tree.Nodes["tvnSnippets"].Nodes.Cast<TreeNode>().First(n => n.Text == category).Nodes.Cast<TreeNode>().First(n => n.Text == name);
        }

        [Fact]
        public void OpensWithHomePreferencesAndEachCategoryWithItsSnippets()
        {
            Assert.Equal("Snippets on Steroids (S·O·S) v1.0", form.Text);
            Assert.Equal(new[] { "Home", "Preferences", "Snippets", "About..." }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The snippet names are sorted, so these checks ignore the order of the tree.
            var categories = Tree.Nodes["tvnSnippets"].Nodes.Cast<TreeNode>().ToDictionary(n => n.Text, n => n.Nodes.Cast<TreeNode>().Select(s => s.Text).OrderBy(s => s).ToArray());
            Assert.Equal(new[] { "Reverse", "Upper", "Web" }, categories["Code"]);
            Assert.Equal(new[] { "Chain", "ROT13" }, categories["Text"]);

            // The reader is set up before the Select and read after it, which captures the text of
            // the message box that Select shows.
            var text = MessageBoxText();
            Select(Tree.Nodes["tvnPreferences"]);
            Assert.Equal("Preferences are still a work-in-progress.", text());
        }

        [Fact]
        public void AboutShowsTheNameAndVersionUntilOKThenTheWindowGoesOn()
        {
            string title = null;
            // The action runs once the About form appears: it reads the title and presses OK, so
            // the dialog closes and the test can continue.
            When(f => f is formAbout, f =>
            {
                title = Get<Label>(f, "lblTitle").Text;
                Get<Button>(f, "btnOK").PerformClick();
            });
            Select(Tree.Nodes["tvnAbout"]);
            Assert.Equal("Snippets on Steroids (S·O·S) v1.0.0", title);
            // The main tree still lists its categories after About closes.
            Assert.Contains("Text", Tree.Nodes["tvnSnippets"].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void SelectingASnippetShowsItsConfigurationAndInformation()
        {
            Select(Snippet("Text", "ROT13"));
            Assert.True(Get<SplitContainer>(form, "splitSnippet").Visible);
            // Single requires ROT13's configuration to have exactly one setting, whose value is
            // its first child node.
            var config = Get<TreeView>(form, "tvSnippetConfig").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Shift", config.Text);
            Assert.Equal("13", config.Nodes[0].Text);
            // Carriage returns are stripped, so the comparison does not depend on the line breaks
            // the RichTextBox uses.
            Assert.Equal("Title:\tRotate\nAuthor:\tAnn\n", Get<RichTextBox>(form, "txtSnippetInfo").Text.Replace("\r", ""));
            Assert.Equal("abc", In.Text);
            Assert.Equal("nop", Out.Text);

            Select(Snippet("Code", "Upper"));
            Assert.False(Get<GroupBox>(form, "gbConfigure").Enabled);
        }

        [Fact]
        public void EditingAConfigurationValueWritesItIntoTheSnippetConfig()
        {
            Select(Snippet("Text", "ROT13"));
            var value = Get<TreeView>(form, "tvSnippetConfig").Nodes[0].Nodes[0];
            var config = Path.Combine(folder.Folder, "Text", "ROT13.valsafen.config");
            // The original text is kept so it can be written back at the end, leaving the shared
            // fixture folder as other tests expect it.
            var original = File.ReadAllText(config);
            // The sender is passed as null, since the edit is carried entirely by the event args:
            // the value node and the new label.
            Call(form, "tvSnippetConfig_AfterLabelEdit", null, new NodeLabelEditEventArgs(value, "7"));
            Assert.Equal("7", System.Xml.Linq.XDocument.Load(config).Descendants("add").First().Attribute("value").Value);
            // A value with a quote and an ampersand, in a file written with a blank before "/>".
            File.WriteAllText(config, original.Replace("\"/>", "\" />"));
            Call(form, "tvSnippetConfig_AfterLabelEdit", null, new NodeLabelEditEventArgs(value, "7 & \"8\""));
            // XDocument.Load parses the file, so the quote and the ampersand must have been
            // written as valid XML.
            Assert.Equal("7 & \"8\"", System.Xml.Linq.XDocument.Load(config).Descendants("add").First().Attribute("value").Value);
            File.WriteAllText(config, original);
        }

        [Fact]
        public void ExecuteRunsTheSnippetOnTheInputAndRemembersIt()
        {
            Select(Snippet("Text", "ROT13"));
            In.Text = "Hello";
            Get<Button>(form, "btnSnippetExecute").PerformClick();
            Assert.Equal("Uryyb", Out.Text);
            // The executed input becomes the first entry under the Recent-to-Screen menu.
            Assert.Equal("Hello", Menu("miRecent2Screen").DropDownItems[0].Text);
        }

        [Fact]
        public void RunsEachKindOfSnippet()
        {
            // Each file extension selects a different way of running a snippet. Chain's "URYYB" is
            // both ROT13 and upper case applied to "Hello".
            Assert.Equal("Uryyb", formMain.ExecuteSnippet(Path.Combine(folder.Folder, "Text", "ROT13.valsafen"), "Hello"));
            Assert.Equal("HELLO", formMain.ExecuteSnippet(Path.Combine(folder.Folder, "Code", "Upper.scs"), "Hello"));
            Assert.Equal("olleH", formMain.ExecuteSnippet(Path.Combine(folder.Folder, "Code", "Reverse.svb"), "Hello"));
            Assert.Equal("[Hello]", formMain.ExecuteSnippet(Path.Combine(folder.Folder, "Code", "Web.swb"), "Hello"));
            Assert.Equal("URYYB", formMain.ExecuteSnippet(Path.Combine(folder.Folder, "Text", "Chain.smx"), "Hello"));
            // A filter that writes while it reads, on more input than a pipe holds.
            var big = new string('a', 300000);
            // Runs on a task so that a hang, with 300000 characters passing in both directions,
            // ends as a 60-second timeout instead of blocking the test run.
            var echo = System.Threading.Tasks.Task.Run(() => formMain.ExecuteSnippet(Path.Combine(folder.Folder, "Echo.scs"), big));
            // If Wait times out, && skips Result, which would otherwise block.
            Assert.True(echo.Wait(60000) && echo.Result == big);
        }

        [Fact]
        public void ReportsAnEmptySnippetAndTheCompilersMessages()
        {
            Assert.Equal("No code found in the snippet.", formMain.ExecuteSnippet(folder.Write("Empty.scs", ""), "x"));
            // "error CS" marks C# compiler messages and "error BC" marks Visual Basic ones.
            Assert.Contains("error CS", formMain.ExecuteSnippet(folder.Write("Bad.scs", "class B {"), "x"));
            Assert.Contains("error BC", formMain.ExecuteSnippet(folder.Write("Bad.svb", "Module B"), "x"));
        }

        [Fact]
        public void InputAndOutputMenusLoadPasteClearCopyAndSave()
        {
            var file = folder.Write("in.txt", "from a file");
            // Choose sets the file that the dialog hands back, so the Load menu reads it without a
            // user.
            Choose(Get<OpenFileDialog>(form, "ofdInput"), file);
            Menu("miSnippetInLoad").PerformClick();
            Assert.Equal("from a file", In.Text);

            Clipboard.SetText("from the clipboard");
            Menu("miSnippetInPaste").PerformClick();
            Assert.Equal("from the clipboard", In.Text);

            Type("typed");
            Menu("miSnippetInWindow").PerformClick();
            Assert.Equal("typed", In.Text);
            Menu("miSnippetInClear").PerformClick();
            Assert.Equal("", In.Text);

            Out.Text = "result";
            Menu("miSnippetOutCopy").PerformClick();
            Assert.Equal("result", Clipboard.GetText());
            Menu("miSnippetOutWindow").PerformClick();
            var output = Application.OpenForms.OfType<formScreenOutput>().Single();
            Assert.Equal("result", output.Output);
            output.Close();

            var saved = Path.Combine(folder.Folder, "out.txt");
            Choose(Get<SaveFileDialog>(form, "sfdNew"), saved);
            // Create writes "result" and Append adds it again, giving "resultresult". Overwrite
            // then leaves a single "result".
            Menu("miSnippetOutCreate").PerformClick();
            Choose(Get<OpenFileDialog>(form, "ofdAppend"), saved);
            Menu("miSnippetOutAppend").PerformClick();
            Assert.Equal("resultresult", File.ReadAllText(saved));
            Choose(Get<OpenFileDialog>(form, "ofdAppend"), saved);
            Menu("miSnippetOutOverwrite").PerformClick();
            Assert.Equal("result", File.ReadAllText(saved));
            Menu("miSnippetOutClear").PerformClick();
            Assert.Equal("", Out.Text);
        }

        [Fact]
        public void AFontChangeIsSavedIntoTheProgramsConfig()
        {
            // formMain saves into the .config of the program that runs it, so a small program runs it.
            var dir = Path.Combine(folder.Folder, "..", "font");
            var exe = Snippets.Exe("VALSAFEN.Tray");
            // Copies every file of the tray's output folder, with no generated config, so the
            // runner can load VALSAFEN.Tray.exe and what it references.
            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(exe)))
                Snippets.Copy(file, null, dir);
            // The tray's configuration becomes the runner's own .config, which is the file
            // formMain saves into.
            File.Copy(exe + ".config", Path.Combine(dir, "runner.exe.config"));
            // The runner points formMain at its current folder, prints the input box's font size,
            // sets it to 12 points and then ends its own process with Kill.
            File.WriteAllText(Path.Combine(dir, "runner.cs"), "class R { static void Main() { VALSAFEN.Tray.formMain.MyValsafenPath = new System.IO.DirectoryInfo(\".\");"
                + " var f = new VALSAFEN.Tray.formMain(); var t = (System.Windows.Forms.TextBox)f.GetType().GetField(\"txtSnippetIn\", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);"
                + " System.Console.Write(t.Font.SizeInPoints); t.Font = new System.Drawing.Font(t.Font.FontFamily, 12f); System.Diagnostics.Process.GetCurrentProcess().Kill(); } }");
            // Compiles the runner by running csc.exe through mono, referencing the copied tray
            // program.
            Snippets.Run("/Microsoft.NET/Framework/v3.5/csc.exe", "", "/nologo /out:\"" + dir + "/runner.exe\" /r:\"" + dir + "/VALSAFEN.Tray.exe\" /r:System.Windows.Forms.dll /r:System.Drawing.dll \"" + dir + "/runner.cs\"");
            Assert.Equal("9", Snippets.Run(Path.Combine(dir, "runner.exe"), ""));
            // The first run shows the size before any change, and the second shows the 12 points
            // that the first run saved.
            Assert.Equal("12", Snippets.Run(Path.Combine(dir, "runner.exe"), ""));
        }

        [Fact]
        public void TrayMenuRunsSnippetsFromEachSourceToEachTarget()
        {
            Clipboard.SetText("Hello");
            // Menu names read source, then target. Item picks the submenu by category and snippet
            // name.
            Item(Menu("miClip2Clip"), "Text", "ROT13").PerformClick();
            Assert.Equal("Uryyb", Clipboard.GetText());

            Type("abc");
            Item(Menu("miScreen2Clip"), "Code", "Upper").PerformClick();
            Assert.Equal("ABC", Clipboard.GetText());

            var file = folder.Write("over.txt", "abc");
            Choose(Get<OpenFileDialog>(form, "ofdInput"), file);
            Item(Menu("miFileOverwrite"), "Text", "ROT13").PerformClick();
            // The file is both the input and the target, so "abc" is replaced by "nop".
            Assert.Equal("nop", File.ReadAllText(file));

            // The extra first string picks the recent entry "abc" before the category and snippet.
            Item(Menu("miRecent2Clip"), "abc", "Text", "ROT13").PerformClick();
            Assert.Equal("nop", Clipboard.GetText());

            Clipboard.Clear();
            var text = MessageBoxText();
            Item(Menu("miClip2Screen"), "Text", "ROT13").PerformClick();
            // With an empty clipboard nothing runs, and a message box reports it.
            Assert.Equal("The clipboard contains no data.", text());
        }

        [Fact]
        public void RecentKeepsTheNewestFirstTenOnceEach()
        {
            for (int i = 0; i < 12; i++)
                Call(form, "AddToRecent", "input " + i);
            Call(form, "AddToRecent", "input 5");
            // Twelve adds keep the newest ten, inputs 11 down to 2. Adding "input 5" again moves
            // it to the front without a duplicate, so the list stays at ten.
            Assert.Equal(new[] { "input 5", "input 11", "input 10", "input 9", "input 8", "input 7", "input 6", "input 4", "input 3", "input 2" }, form.RecentItems);
            // The menu shows the same ten entries.
            Assert.Equal(10, Menu("miRecent2Void").DropDownItems.Count);
        }

        [Fact]
        public void ShowsSnippetsAddedRenamedAndDeletedWhileRunning()
        {
            Func<string[]> code = () => Tree.Nodes["tvnSnippets"].Nodes.Cast<TreeNode>().First(n => n.Text == "Code").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
            Func<Func<bool>, bool> waitFor = done =>
            {
                // Pumps window messages for up to 10 seconds, so the form can process the folder
                // changes it has been told about. The condition is then checked once more for the
                // result.
                for (var end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; )
                    Application.DoEvents();
                return done();
            };
            var added = folder.Write("Code/Added.scs", "class A { }");
            Assert.True(waitFor(() => code().Contains("Added")));
            File.Move(added, Path.Combine(folder.Folder, "Code", "Renamed.scs"));
            // A rename must both add the new name and remove the old one.
            Assert.True(waitFor(() => code().Contains("Renamed") && !code().Contains("Added")));
            File.Delete(Path.Combine(folder.Folder, "Code", "Renamed.scs"));
            Assert.True(waitFor(() => !code().Contains("Renamed")));
        }

        [Fact]
        public void ClosingHidesTheWindowAndALeftClickOnTheIconShowsIt()
        {
            form.Close();
            // Close only hides the window, so the form survives to be shown again.
            Assert.False(form.Visible);
            Call(form, "notifyMain_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(form.Visible);
        }

        [Fact]
        public void StartedWithASnippetItAsksForInputAndShowsTheOutput()
        {
            Clipboard.SetText("from the clipboard");
            string asked = null, shown = null;
            When(f => f is formScreenInput, f =>
            {
                asked = ((formScreenInput)f).Input;
                Get<TextBox>(f, "txtInput").Text = "Hello";
                // The DialogResult closes the input dialog. The output action is registered only
                // then, so it waits for the form that follows.
                f.DialogResult = DialogResult.OK;
                When(o => o is formScreenOutput, o => { shown = ((formScreenOutput)o).Output; o.Close(); });
            });
            // Program.Main gets the snippet path as its args. The cast makes the string array a
            // single argument.
            Call(typeof(formMain).Assembly.GetType("VALSAFEN.Tray.Program"), "Main", (object)new[] { Path.Combine(folder.Folder, "Text", "ROT13.valsafen") });
            // The input dialog opens already holding the clipboard text.
            Assert.Equal("from the clipboard", asked);
            Assert.Equal("Uryyb", shown);
        }
    }
}
