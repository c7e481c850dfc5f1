/*
 * Runs text-transforming snippets from a user folder, reached through a tray icon and a main
 * window. Each subfolder of MyValsafenPath is a category, and its snippet files become nodes in
 * the Snippets branch of tvMain and items in every tray execute submenu. ExecuteSnippet picks a
 * runner by file extension. The runner compiles or launches the snippet, feeds the input text to
 * its standard input and returns its standard output. Tray clicks choose the input source and
 * output target from the names of the menu items above the clicked one; used inputs go into a
 * shared recent list. A file watcher rebuilds the tree and menus when snippet files change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace VALSAFEN.Tray
{
  public partial class formMain : Form
  {
    #region Properties
    public String HomeUrl
    {
      // Loaded into the browser pane at startup and when the Home node is selected.
      get { return "http://valsafen.example"; }
    }

    public String Title
    {
      get
      {
        Assembly assembly = Assembly.GetExecutingAssembly();
        AssemblyTitleAttribute attribTitle = (AssemblyTitleAttribute) Attribute.GetCustomAttribute(assembly, typeof (AssemblyTitleAttribute));
        String title = attribTitle.Title;
        String version = Application.ProductVersion;
        String[] parts = version.Split('.');
        if (parts[2] == "0")
          version = String.Join(".", parts, 0, 2);
        else
          version = String.Join(".", parts, 0, 3);
        return String.Format("{0} v{1}", title, version);
      }
    }

    /// <summary>
    /// Static cache shared by every runner and by the watcher path; resolved once on first read and
    /// replaced only through the setter.
    /// </summary>
    private static DirectoryInfo _myValsafenPath;
    public static DirectoryInfo MyValsafenPath
    {
      get
      {
        if (_myValsafenPath == null)
        {
          // A configured directory is used only if it already exists; otherwise the path falls
          // back to "My VALSAFEN" under the Personal folder, whether or not that folder exists.
          String myValsafenPath = Properties.Settings.Default.Directory_MyValsafen;
          if (!String.IsNullOrEmpty(myValsafenPath) && Directory.Exists(myValsafenPath))
            _myValsafenPath = new DirectoryInfo(myValsafenPath);
          else
            _myValsafenPath = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\My VALSAFEN");
        }

        return _myValsafenPath;
      }
      set { _myValsafenPath = value; }
    }

    public String ActiveSnippetPath
    {
      get
      {
        // Only snippet leaves carry a Tag, so the top-level nodes and category nodes yield an
        // empty string here.
        if (tvMain.SelectedNode == null || tvMain.SelectedNode.Tag == null)
          return String.Empty;

        // The Tag must end with one of the five snippet extensions, compared case-sensitively; any
        // other file path also yields an empty string.
        if (!tvMain.SelectedNode.Tag.ToString().EndsWith(".valsafen") && !tvMain.SelectedNode.Tag.ToString().EndsWith(".scs") && !tvMain.SelectedNode.Tag.ToString().EndsWith(".svb") && !tvMain.SelectedNode.Tag.ToString().EndsWith(".swb") && !tvMain.SelectedNode.Tag.ToString().EndsWith(".smx"))
          return String.Empty;

        return tvMain.SelectedNode.Tag.ToString();
      }
    }

    /// <summary>
    /// Lazily created list of past input texts, newest first, capped at ten by AddToRecent.
    /// </summary>
    private List<String> _recentItems;
    public List<String> RecentItems
    {
      get
      {
        if (_recentItems == null)
          _recentItems = new List<String>();
        return _recentItems;
      }
      set { _recentItems = value; }
    }

    #endregion Properties

    public formMain()
    {
      InitializeComponent();
      this.Text = this.Title;
      fswMyValsafen.Path = MyValsafenPath.FullName;
      splitSnippet.Visible = false;
      splitSnippet.Dock = DockStyle.Fill;
      webBrowser.Visible = false;
      webBrowser.Dock = DockStyle.Fill;

      LoadTree();
      LoadMenus();
      SetViewToBrowser(HomeUrl);
    }

    private void LoadTree()
    {
      // Read before clearing the branch, because clearing drops the selected node and
      // ActiveSnippetPath would then return empty.
      String activeSnippet = this.ActiveSnippetPath;
      // Detached so that rebuilding the nodes does not run the selection logic; it is reattached
      // before the selection is restored.
      tvMain.AfterSelect -= new TreeViewEventHandler(tvMain_AfterSelect);
      tvMain.DrawMode = TreeViewDrawMode.OwnerDrawAll;
      TreeNode activeNode = null;
      tvMain.Nodes["tvnSnippets"].Nodes.Clear();

      foreach (DirectoryInfo category in MyValsafenPath.GetDirectories())
      {
        Category cat = new Category(category);
        TreeNode catNode = new TreeNode(cat.Name);
        List<FileInfo> snippets = GetSnippetsFromCategory(cat);

        // Categories with no snippet files are left out of the tree, while LoadExecuteMenu still
        // adds an empty item for them.
        if (snippets.Count > 0)
        {
          foreach (System.IO.FileInfo snippet in snippets)
          {
            String name = Path.GetFileNameWithoutExtension(snippet.Name);
            TreeNode node = new TreeNode(name);
            node.Tag = snippet.FullName;
            catNode.Nodes.Add(node);
            if (!String.IsNullOrEmpty(activeSnippet) && node.Tag.ToString().Equals(activeSnippet))
              activeNode = node;
          }
          tvMain.Nodes["tvnSnippets"].Nodes.Add(catNode);
        }
      }

      tvMain.DrawMode = TreeViewDrawMode.Normal;
      tvMain.AfterSelect += new TreeViewEventHandler(tvMain_AfterSelect);
      // Selecting in code raises AfterSelect with TreeViewAction.Unknown, which the handler
      // ignores, so this restores the highlight without reloading the snippet view.
      if (activeNode != null)
        tvMain.SelectedNode = activeNode;
    }

    private static List<FileInfo> GetSnippetsFromCategory(Category category)
    {
      // Results are grouped by extension in this fixed order and not sorted across groups;
      // subfolders of a category are not searched.
      List<FileInfo> snippets = new List<FileInfo>();
      snippets.AddRange(category.Info.GetFiles("*.valsafen", SearchOption.TopDirectoryOnly));
      snippets.AddRange(category.Info.GetFiles("*.scs", SearchOption.TopDirectoryOnly));
      snippets.AddRange(category.Info.GetFiles("*.svb", SearchOption.TopDirectoryOnly));
      snippets.AddRange(category.Info.GetFiles("*.swb", SearchOption.TopDirectoryOnly));
      snippets.AddRange(category.Info.GetFiles("*.smx", SearchOption.TopDirectoryOnly));
      return snippets;
    }

    private void LoadExecuteMenu(ToolStripMenuItem item)
    {
      // Clears and refills the given submenu with one item per category. Each child's Tag holds
      // the snippet's full path and its click goes to miSnippet_Click, which reads the menu chain
      // above it.
      item.DropDownItems.Clear();
      foreach (DirectoryInfo category in MyValsafenPath.GetDirectories())
      {
        Category cat = new Category(category);
        ToolStripMenuItem catItem = new ToolStripMenuItem(cat.Name);
        List<FileInfo> snippets = GetSnippetsFromCategory(cat);
        foreach (System.IO.FileInfo snippet in snippets)
        {
          String name = Path.GetFileNameWithoutExtension(snippet.Name);
          ToolStripMenuItem snippetItem = new ToolStripMenuItem(name);
          snippetItem.Tag = snippet.FullName;
          snippetItem.Click += new EventHandler(miSnippet_Click);
          catItem.DropDownItems.Add(snippetItem);
        }
        item.DropDownItems.Add(catItem);
      }
    }

    private void LoadRecentMenus()
    {
      // Each of the three recent-input menus gets its own copy of the list.
      LoadRecentMenus(miRecent2Void);
      LoadRecentMenus(miRecent2Screen);
      LoadRecentMenus(miRecent2Clip);
    }

    private void LoadRecentMenus(ToolStripMenuItem item)
    {
      // Each recent input becomes an item named "miRecentItem" whose Tag holds the full text.
      // miSnippet_Click finds the input through that name and Tag, and a full category/snippet
      // submenu hangs below each item.
      item.DropDownItems.Clear();
      for (int i = 0; i < RecentItems.Count; i++)
      {
        String recentItem = RecentItems[i];
        String recentItemDisplay = recentItem.Trim().Truncate(20);
        ToolStripMenuItem recentMenuItem = new ToolStripMenuItem(recentItemDisplay);
        recentMenuItem.Tag = recentItem;
        // The tooltip shows more of the text only when the raw input is longer than the 20
        // characters shown.
        if (recentItem.Length > 20)
          recentMenuItem.ToolTipText = recentItem.Trim().Truncate(100);
        recentMenuItem.Name = "miRecentItem";
        recentMenuItem.Click += new EventHandler(miSnippet_Click);
        item.DropDownItems.Add(recentMenuItem);

        LoadExecuteMenu(recentMenuItem);
      }
    }

    private void LoadMenus()
    {
      // Rebuilt in full each time, so a snippet added on disk appears in all ten execute menus and
      // under every recent item.
      LoadExecuteMenu(miFile2Void);
      LoadExecuteMenu(miFile2Screen);
      LoadExecuteMenu(miFile2Clip);
      LoadExecuteMenu(miFileOverwrite);

      LoadExecuteMenu(miScreen2Void);
      LoadExecuteMenu(miScreen2Screen);
      LoadExecuteMenu(miScreen2Clip);

      LoadExecuteMenu(miClip2Void);
      LoadExecuteMenu(miClip2Screen);
      LoadExecuteMenu(miClip2Clip);

      LoadRecentMenus();
    }

    private void miClose_Click(object sender, EventArgs e)
    {
      // Application.Exit raises FormClosing with a reason other than UserClosing, so
      // formMain_FormClosing does not cancel this close.
      Application.Exit();
    }

    public static String GetTextFromClipboard()
    {
      // Returns an empty string, after showing a warning, when the clipboard has no text; callers
      // treat the empty string as "nothing to run".
      String clipboard = Clipboard.ContainsText() ? Clipboard.GetText() : String.Empty;
      if (String.IsNullOrEmpty(clipboard))
        MessageBox.Show("The clipboard contains no data.");
      return clipboard;
    }

    public static void SetScreenOutput(String output, Boolean modal)
    {
      // A new output window is created for each call; with modal set, the caller blocks until it
      // closes.
      formScreenOutput screenOutput = new formScreenOutput();
      screenOutput.Output = output;
      if (modal)
        screenOutput.ShowDialog();
      else
        screenOutput.Show();
    }

    public static String GetScreenInput()
    {
      return GetScreenInput(String.Empty);
    }
    public static String GetScreenInput(String baseText)
    {
      // The typed text is returned only when the dialog ends with OK; any other result gives an
      // empty string, which callers treat as cancelled.
      formScreenInput screenInput = new formScreenInput(baseText);
      DialogResult result = screenInput.ShowDialog();
      if (result == DialogResult.OK)
      {
        String input = screenInput.Input;
        screenInput.Close();
        return input;
      }
      else
      {
        screenInput.Close();
        return String.Empty;
      }
    }

    /// <summary>
    /// Keeps the list newest-first without duplicates. For [C,B,A] plus D: reverse gives [A,B,C],
    /// add gives [A,B,C,D], an eleventh entry would drop index 0 (the oldest), and reversing again
    /// gives [D,C,B,A]. Re-adding B first removes it, so B moves to the front.
    /// </summary>
    private void AddToRecent(String input)
    {
      // Remove if it is already there
      if (RecentItems.Contains(input))
        RecentItems.Remove(input);
      // Reverse so we are adding to the end
      RecentItems.Reverse();
      RecentItems.Add(input);
      // Trim from end if there are more than 10
      if (RecentItems.Count > 10)
        RecentItems.RemoveAt(0);
      // Flip the reverse back to make the newest item first on screen.
      RecentItems.Reverse();

      // Rebuilt after every change so the tray menus match the list.
      LoadRecentMenus();
    }

    public static String ExecuteSnippet(String snippet, String input)
    {
      String output = String.Empty;
      // The extension check is case-insensitive here. ".valsafen" files, and any other extension,
      // fall through to being run as a program.
      if (snippet.ToLower().EndsWith(".scs"))
        output = ExecuteSnippetCS(snippet, input);
      else if (snippet.ToLower().EndsWith(".svb"))
        output = ExecuteSnippetVB(snippet, input);
      else if (snippet.ToLower().EndsWith(".swb"))
        output = ExecuteSnippetWeb(snippet, input);
      else if (snippet.ToLower().EndsWith(".smx"))
        output = ExecuteSnippetMacro(snippet, input);
      else
        output = ExecuteSnippetExe(snippet, input);
      return output;
    }

    private static String ExecuteSnippetExe(String snippet, String input)
    {
      // Runs the file hidden with both standard streams redirected, in the snippet's own folder;
      // Parent of a DirectoryInfo built on a file path is that folder.
      ProcessStartInfo startInfo = new ProcessStartInfo(snippet);
      startInfo.CreateNoWindow = true;
      startInfo.UseShellExecute = false;
      startInfo.WindowStyle = ProcessWindowStyle.Hidden;
      startInfo.RedirectStandardInput = true;
      startInfo.RedirectStandardOutput = true;
      startInfo.WorkingDirectory = new DirectoryInfo(snippet).Parent.FullName;
      Process process = new Process();
      process.StartInfo = startInfo;
      process.Start();
      // Standard output is read asynchronously before input is written, so a child that prints a
      // lot before reading all its input cannot block on a full output pipe.
      System.Threading.Tasks.Task<String> reading = process.StandardOutput.ReadToEndAsync();
      process.StandardInput.Write(input);
      process.StandardInput.Close();
      // An empty result triggers a second run that passes the input as one quoted command-line
      // argument instead of on standard input.
      String output = reading.Result;
      if (String.IsNullOrEmpty(output))
      {
        process.StartInfo.RedirectStandardInput = false;
        // Existing quotes are escaped with backslashes: the input say "hi" becomes the argument
        // "say \"hi\"".
        process.StartInfo.Arguments = "\"" + input.Replace("\\\"", "\\\\\"").Replace("\"", "\\\"") + "\"";
        process.Start();
        output = process.StandardOutput.ReadToEnd();
      }
      process.WaitForExit();
      process.Close();
      return output;
    }

    /// <summary>
    /// Runs a program and returns its standard output; any exception is returned as its text
    /// instead of being thrown. It is used to capture compiler messages.
    /// </summary>
    private static String ExecuteProcess(string file, string args)
    {
      try
      {
        Process proc = new Process();
        ProcessStartInfo info = new ProcessStartInfo();
        info.FileName = file;
        info.Arguments = args;
        info.RedirectStandardOutput = true;
        info.UseShellExecute = false;
        info.CreateNoWindow = true;
        proc.StartInfo = info;
        proc.Start();
        StreamReader sOut = proc.StandardOutput;
        string procOut = sOut.ReadToEnd();
        sOut.Close();
        proc.WaitForExit();
        proc.Close();
        return procOut;
      }
      catch (Exception ex)
      {
        return ex.ToString();
      }
    }

    /// <summary>
    /// Compiles a C# source snippet into an executable in the root folder, then runs it through
    /// ExecuteSnippetExe. On a compile failure it returns the compiler's output instead.
    /// </summary>
    private static String ExecuteSnippetCS(String snippet, String input)
    {
      try
      {
        String code = File.ReadAllText(snippet);
        if (String.IsNullOrEmpty(code))
          return "No code found in the snippet.";
        // The compiler is found in the v3.5 framework folder next to the System folder; without it
        // a message string is returned, not an exception.
        FileInfo fiCsc = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\..\\Microsoft.NET\\Framework\\v3.5\\csc.exe");
        if (!fiCsc.Exists)
          return "C# compiler not found.";
        String fileBase = MyValsafenPath.FullName;
        String fileMain = fileBase + "\\temp";
        String fileExe = fileMain + ".valsafen.exe";
        String fileTemp = fileMain + ".temp.cs";
        File.WriteAllText(fileTemp, code);
        // Changes the whole process's current directory; it is needed because the compiler
        // arguments use the relative names temp.valsafen.exe and *.cs.
        Directory.SetCurrentDirectory(fileBase);
        // A stale executable is removed first, so an existing file after compiling means this
        // compile succeeded.
        if (File.Exists(fileExe))
          File.Delete(fileExe);
        // The wildcard compiles every .cs file at the top of the root folder together with the
        // temporary copy.
        String result = ExecuteProcess(fiCsc.FullName, "/target:exe /out:temp.valsafen.exe *.cs");
        if (File.Exists(fileTemp))
          File.Delete(fileTemp);
        if (File.Exists(fileExe))
          return ExecuteSnippetExe(fileExe, input);
        return result;
      }
      catch (Exception ex)
      {
        return "An exception occurred while compiling the snippet.\r\n" + ex.ToString();
      }
    }

    /// <summary>
    /// Same flow as ExecuteSnippetCS, using the VB compiler and the *.vb wildcard.
    /// </summary>
    private static String ExecuteSnippetVB(String snippet, String input)
    {
      try
      {
        String code = File.ReadAllText(snippet);
        if (String.IsNullOrEmpty(code))
          return "No code found in the snippet.";
        FileInfo fiVbc = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\..\\Microsoft.NET\\Framework\\v3.5\\vbc.exe");
        if (!fiVbc.Exists)
          return "VB.NET compiler not found.";
        String fileBase = MyValsafenPath.FullName;
        String fileMain = fileBase + "\\temp";
        String fileExe = fileMain + ".valsafen.exe";
        String fileTemp = fileMain + ".temp.vb";
        File.WriteAllText(fileTemp, code);
        Directory.SetCurrentDirectory(fileBase);
        if (File.Exists(fileExe))
          File.Delete(fileExe);
        String result = ExecuteProcess(fiVbc.FullName, "/target:exe /out:temp.valsafen.exe *.vb");
        if (File.Exists(fileTemp))
          File.Delete(fileTemp);
        if (File.Exists(fileExe))
          return ExecuteSnippetExe(fileExe, input);
        return result;
      }
      catch (Exception ex)
      {
        return "An exception occurred while compiling the snippet.\r\n" + ex.ToString();
      }
    }

    /// <summary>
    /// The snippet file holds only a URL. Its response body is downloaded as C# source and then
    /// compiled and run exactly as in ExecuteSnippetCS.
    /// </summary>
    private static String ExecuteSnippetWeb(String snippet, String input)
    {
      try
      {
        String code = String.Empty;
        String url = File.ReadAllText(snippet).Trim();
        WebRequest request = WebRequest.CreateDefault(new Uri(url));
        WebResponse response = request.GetResponse();
        System.IO.Stream stream = response.GetResponseStream();
        System.IO.StreamReader reader = new System.IO.StreamReader(stream);
        code = reader.ReadToEnd();
        response.Close();
        if (String.IsNullOrEmpty(code))
          return "No code found in the snippet.";
        FileInfo fiCsc = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\..\\Microsoft.NET\\Framework\\v3.5\\csc.exe");
        if (!fiCsc.Exists)
          return "C# compiler not found.";
        String fileBase = MyValsafenPath.FullName;
        String fileMain = fileBase + "\\temp";
        String fileExe = fileMain + ".valsafen.exe";
        String fileTemp = fileMain + ".temp.cs";
        File.WriteAllText(fileTemp, code);
        Directory.SetCurrentDirectory(fileBase);
        if (File.Exists(fileExe))
          File.Delete(fileExe);
        String result = ExecuteProcess(fiCsc.FullName, "/target:exe /out:temp.valsafen.exe *.cs");
        if (File.Exists(fileTemp))
          File.Delete(fileTemp);
        if (File.Exists(fileExe))
          return ExecuteSnippetExe(fileExe, input);
        return result;
      }
      catch (Exception ex)
      {
        return "An exception occurred while compiling the snippet.\r\n" + ex.ToString();
      }
    }

    private static String ExecuteSnippetMacro(String snippet, String input)
    {
      try
      {
        // Each line of the macro file is a snippet path relative to the root folder. The snippets
        // run in order, each output becoming the next input: lines "Text\A.scs" and "Text\B.svb"
        // turn x into B(A(x)).
        String[] snippets = File.ReadAllLines(snippet);
        String macroInput = input;
        foreach (String macroSnippet in snippets)
        {
          String macroSnippetPath = MyValsafenPath.FullName + "\\" + macroSnippet;
          // Runs through ExecuteSnippet, so a line may name another macro. An empty macro file
          // returns the input unchanged.
          macroInput = ExecuteSnippet(macroSnippetPath, macroInput);
        }
        return macroInput;
      }
      catch (Exception ex)
      {
        return ex.ToString();
      }
    }

    private void SetFileOverwrite(String text)
    {
      // Writes to the file last picked in ofdInput, so GetFileInput must have run first in the
      // same action.
      File.WriteAllText(ofdInput.FileName, text);
    }
    private String GetFileInput()
    {
      // Returns an empty string on cancel. An empty file also gives an empty string, which callers
      // treat the same as cancel.
      DialogResult result = ofdInput.ShowDialog(this);
      if (result != DialogResult.OK)
        return String.Empty;
      String text = File.ReadAllText(ofdInput.FileName);
      return text;
    }

    private void miSnippet_Click(Object sender, EventArgs e)
    {
      ToolStripMenuItem tsItem = (ToolStripMenuItem) sender;
      String snippet = tsItem.Tag.ToString();
      String input = String.Empty;
      // A snippet item sits under a category item, which sits under a top-level tray item or a
      // recent item; the name two levels up selects the input source and output target.
      String menu = tsItem.OwnerItem.OwnerItem.Name;
      switch (menu)
      {
        case "miRecentItem":
          // For a recent item, its Tag supplies the input, and the tray item one level further up
          // decides where the output goes.
          input = tsItem.OwnerItem.OwnerItem.Tag.ToString();
          if (!String.IsNullOrEmpty(input))
          {
            switch (tsItem.OwnerItem.OwnerItem.OwnerItem.Name)
            {
              case "miRecent2Void":
                // "Void" targets run the snippet for its side effects and discard the output.
                ExecuteSnippet(snippet, input);
                break;
              case "miRecent2Screen":
                SetScreenOutput(ExecuteSnippet(snippet, input), false);
                break;
              case "miRecent2Clip":
                Clipboard.SetText(ExecuteSnippet(snippet, input), TextDataFormat.UnicodeText);
                break;
            }
          }
          break;
        case "miFileOverwrite":
          input = GetFileInput();
          if (String.IsNullOrEmpty(input))
            break;
          SetFileOverwrite(ExecuteSnippet(snippet, input));
          break;
        case "miFile2Void":
          input = GetFileInput();
          if (String.IsNullOrEmpty(input))
            break;
          ExecuteSnippet(snippet, input);
          break;
        case "miFile2Screen":
          input = GetFileInput();
          if (String.IsNullOrEmpty(input))
            break;
          SetScreenOutput(ExecuteSnippet(snippet, input), false);
          break;
        case "miFile2Clip":
          input = GetFileInput();
          if (String.IsNullOrEmpty(input))
            break;
          Clipboard.SetText(ExecuteSnippet(snippet, input), TextDataFormat.UnicodeText);
          break;
        case "miScreen2Void":
          input = GetScreenInput();
          if (String.IsNullOrEmpty(input))
            break;
          ExecuteSnippet(snippet, input);
          break;
        case "miScreen2Screen":
          input = GetScreenInput();
          if (String.IsNullOrEmpty(input))
            break;
          SetScreenOutput(ExecuteSnippet(snippet, input), false);
          break;
        case "miScreen2Clip":
          input = GetScreenInput();
          if (String.IsNullOrEmpty(input))
            break;
          Clipboard.SetText(ExecuteSnippet(snippet, input), TextDataFormat.UnicodeText);
          break;
        case "miClip2Void":
          input = GetTextFromClipboard();
          if (String.IsNullOrEmpty(input))
            break;
          ExecuteSnippet(snippet, input);
          break;
        case "miClip2Screen":
          input = GetTextFromClipboard();
          if (String.IsNullOrEmpty(input))
            break;
          SetScreenOutput(ExecuteSnippet(snippet, input), false);
          break;
        case "miClip2Clip":
          input = GetTextFromClipboard();
          if (String.IsNullOrEmpty(input))
            break;
          Clipboard.SetText(ExecuteSnippet(snippet, input), TextDataFormat.UnicodeText);
          break;
        default:
          break;
      }
      // Every non-empty input used, including one from a recent item, moves to the front of the
      // recent list.
      if (!String.IsNullOrEmpty(input))
        AddToRecent(input);
    }

    void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Expand, collapse and code-driven selections (Unknown) are ignored, so only user selections
      // change the view.
      if (e.Action == TreeViewAction.Collapse || e.Action == TreeViewAction.Expand || e.Action == TreeViewAction.Unknown)
        return;
      // With PathSeparator "/", this matches only leaves two levels under Snippets, such as
      // "Snippets/Text/Upper".
      Regex regex = new Regex(@"^Snippets/[^/]+/[^/]+$");
      // Home starts navigation, and then falls through to the final else, which only keeps the
      // browser visible.
      if (e.Node.FullPath.Equals("Home"))
        SetViewToBrowser(HomeUrl);
      if (e.Node.FullPath.Equals("About..."))
        using (formAbout frm = new formAbout())
          frm.ShowDialog(this);
      else if (e.Node.FullPath.Equals("Preferences"))
        MessageBox.Show(this, "Preferences are still a work-in-progress.", "Sorry...", MessageBoxButtons.OK, MessageBoxIcon.Information);
      else if (regex.IsMatch(e.Node.FullPath) && e.Node.Tag.ToString().Equals(ActiveSnippetPath))
      {
        SetViewToSnippet();
        tvSnippetConfig.Nodes.Clear();
        txtSnippetInfo.Clear();
        // A snippet's settings live beside it in "<snippet file>.config", using appSettings add
        // elements.
        FileInfo fiSnippetConfig = new FileInfo(ActiveSnippetPath + ".config");
        if (fiSnippetConfig.Exists)
        {
          gbConfigure.Enabled = true;
          XmlDocument config = new XmlDocument();
          // With no resolver, external resources referenced by the document are not fetched while
          // loading.
          config.XmlResolver = null;
          config.Load(fiSnippetConfig.FullName);
          // Each setting whose key does not start with meta_ becomes an editable node: the key as
          // parent and its value as the single child.
          XmlNodeList nodes = config.SelectNodes(@"configuration/appSettings/add[not(starts-with(@key,'meta_'))]");
          foreach (XmlNode node in nodes)
          {
            String key = node.Attributes["key"].Value;
            TreeNode setting = new TreeNode(key, new TreeNode[] { new TreeNode(node.Attributes["value"].Value) });
            tvSnippetConfig.Nodes.Add(setting);
          }

          // meta_ keys feed the read-only information box. Each known key appends a labelled line
          // and colours the first occurrence of its label.
          if (config.SelectNodes(@"configuration/appSettings/add[starts-with(@key,'meta_')]").Count > 0)
          {
            gbInformation.Enabled = true;
            txtSnippetInfo.SuspendLayout();
            XmlNode nodeTitle = config.SelectSingleNode(@"configuration/appSettings/add[@key='meta_Title']");
            if (nodeTitle != null)
            {
              txtSnippetInfo.AppendText(String.Format("Title:\t{0}\r\n", nodeTitle.Attributes["value"].Value));
              txtSnippetInfo.Select(txtSnippetInfo.Text.IndexOf("Title:"), 6);
              txtSnippetInfo.SelectionColor = Color.DodgerBlue;
            }

            XmlNode nodeAuthor = config.SelectSingleNode(@"configuration/appSettings/add[@key='meta_Author']");
            if (nodeAuthor != null)
            {
              txtSnippetInfo.AppendText(String.Format("Author:\t{0}\r\n", nodeAuthor.Attributes["value"].Value));
              txtSnippetInfo.Select(txtSnippetInfo.Text.IndexOf("Author:"), 7);
              txtSnippetInfo.SelectionColor = Color.DodgerBlue;
            }

            XmlNode nodeUrl = config.SelectSingleNode(@"configuration/appSettings/add[@key='meta_Url']");
            if (nodeUrl != null)
            {
              txtSnippetInfo.AppendText(String.Format("Url:\t{0}\r\n", nodeUrl.Attributes["value"].Value));
              txtSnippetInfo.Select(txtSnippetInfo.Text.IndexOf("Url:"), 4);
              txtSnippetInfo.SelectionColor = Color.DodgerBlue;
            }

            XmlNode nodeDesc = config.SelectSingleNode(@"configuration/appSettings/add[@key='meta_Description']");
            if (nodeDesc != null)
            {
              txtSnippetInfo.AppendText(String.Format("Description:\r\n{0}\r\n", nodeDesc.Attributes["value"].Value));
              txtSnippetInfo.Select(txtSnippetInfo.Text.IndexOf("Description:"), 12);
              txtSnippetInfo.SelectionColor = Color.DodgerBlue;
            }

            txtSnippetInfo.ResumeLayout(true);

            // Example input and output, when present, replace the text in both boxes.
            XmlNode nodeExampleBefore = config.SelectSingleNode(@"configuration/appSettings/add[@key='meta_ExBefore']");
            if (nodeExampleBefore != null)
              txtSnippetIn.Text = nodeExampleBefore.Attributes["value"].Value;
            XmlNode nodeExampleAfter = config.SelectSingleNode(@"configuration/appSettings/add[@key='meta_ExAfter']");
            if (nodeExampleAfter != null)
              txtSnippetOut.Text = nodeExampleAfter.Attributes["value"].Value;
          }
          else
            gbInformation.Enabled = false;
        }
        else
        {
          gbConfigure.Enabled = false;
          gbInformation.Enabled = false;
        }
      }
      else
        SetViewToBrowser(String.Empty);
    }

    /// <summary>
    /// Shows the browser pane and hides the snippet pane; an empty url only switches panes without
    /// navigating. A navigation exception is shown in a message box.
    /// </summary>
    private void SetViewToBrowser(String url)
    {
      splitSnippet.Visible = false;
      webBrowser.Visible = true;

      try
      {
        if (!String.IsNullOrEmpty(url))
          webBrowser.Navigate(url);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
    }
    private void SetViewToBrowser()
    {
      SetViewToBrowser(String.Empty);
    }
    private void SetViewToSnippet()
    {

      // Inverse of SetViewToBrowser; the snippet pane's contents are filled by tvMain_AfterSelect.
      splitSnippet.Visible = true;
      webBrowser.Visible = false;
    }

    #region Snippet Configuration

    private void tvSnippetConfig_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      // Only nodes with a "/" in their full path, the value children, can be edited; the top-level
      // key nodes keep their names.
      if (!new Regex(@"^.+/.*$").IsMatch(e.Node.FullPath))
        e.CancelEdit = true;
    }

    private void tvSnippetConfig_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      // Writes an accepted edit back into the snippet's config file; a null Label means the edit
      // was cancelled or left the text unchanged.
      FileInfo fi = new FileInfo(ActiveSnippetPath + ".config");
      if (fi.Exists && e.Label != null)
      {
        XmlDocument config = new XmlDocument();
        config.XmlResolver = null;
        config.Load(fi.FullName);
        // During this event e.Node.Text still holds the old value, so the element is matched by
        // key plus old value. Every duplicate pair found is updated.
        foreach (XmlElement add in config.SelectNodes(@"configuration/appSettings/add"))
          if (add.GetAttribute("key") == e.Node.Parent.Text && add.GetAttribute("value") == e.Node.Text)
            add.SetAttribute("value", e.Label);
        config.Save(fi.FullName);
      }
    }

    #endregion Snippet Configuration

    #region Snippet Execute

    private void btnSnippetExecute_Click(object sender, EventArgs e)
    {
      // The box text is recorded before running, so the recent list holds it even if the snippet
      // fails.
      this.AddToRecent(txtSnippetIn.Text);
      txtSnippetOut.Text = ExecuteSnippet(ActiveSnippetPath, txtSnippetIn.Text);
    }

    #endregion Snippet Execute

    #region Snippet Options

    private void miSnippetInPaste_Click(object sender, EventArgs e)
    {
      // An empty clipboard clears the input box after showing the warning.
      txtSnippetIn.Text = GetTextFromClipboard();
    }

    private void miSnippetInClear_Click(object sender, EventArgs e)
    {
      txtSnippetIn.Clear();
    }

    private void miSnippetOutCopy_Click(object sender, EventArgs e)
    {
      Clipboard.SetText(txtSnippetOut.Text, TextDataFormat.UnicodeText);
    }

    private void miSnippetOutClear_Click(object sender, EventArgs e)
    {
      txtSnippetOut.Clear();
    }

    private void miSnippetInLoad_Click(object sender, EventArgs e)
    {
      // Cancelling the dialog clears the input box, because GetFileInput returns an empty string.
      txtSnippetIn.Text = GetFileInput();
    }

    private void miSnippetOutCreate_Click(object sender, EventArgs e)
    {
      DialogResult result = sfdNew.ShowDialog(this);
      if (result != DialogResult.OK)
        return;
      File.WriteAllText(sfdNew.FileName, txtSnippetOut.Text);
    }

    private void miSnippetOutOverwrite_Click(object sender, EventArgs e)
    {
      // Picks an existing file through ofdAppend and replaces its whole contents with the output
      // text.
      DialogResult result = ofdAppend.ShowDialog(this);
      if (result != DialogResult.OK)
        return;
      File.WriteAllText(ofdAppend.FileName, txtSnippetOut.Text);
    }

    private void miSnippetOutAppend_Click(object sender, EventArgs e)
    {
      DialogResult result = ofdAppend.ShowDialog(this);
      if (result != DialogResult.OK)
        return;
      // Adds the output to the end of the chosen file with no separator.
      File.AppendAllText(ofdAppend.FileName, txtSnippetOut.Text);
    }

    #endregion Snippet Options

    private void formMain_Resize(object sender, EventArgs e)
    {
    }

    private void notifyMain_MouseClick(Object sender, MouseEventArgs e)
    {
      // Only the left button restores the window; the right button opens menuMain through the
      // icon's ContextMenuStrip.
      if (e.Button == MouseButtons.Left)
      {
        this.Show();
        this.WindowState = FormWindowState.Normal;
      }
    }

    private void miSnippetInWindow_Click(object sender, EventArgs e)
    {
      String text = GetScreenInput(txtSnippetIn.Text);
      // A cancelled or empty dialog leaves the current input text unchanged.
      txtSnippetIn.Text = String.IsNullOrEmpty(text) ? txtSnippetIn.Text : text;
    }

    private void miSnippetOutWindow_Click(object sender, EventArgs e)
    {
      SetScreenOutput(txtSnippetOut.Text, false);
    }

    private void miSnippetInFont_Click(object sender, EventArgs e)
    {
      // Any result other than Cancel applies the chosen font and colour. Setting Font raises
      // FontChanged, which saves the font name and size.
      if (fdInput.ShowDialog(this) != DialogResult.Cancel)
      {
        txtSnippetIn.Font = fdInput.Font;
        txtSnippetIn.ForeColor = fdInput.Color;
      }
    }

    private void miSnippetOutFont_Click(object sender, EventArgs e)
    {
      if (fdOutput.ShowDialog(this) != DialogResult.Cancel)
      {
        txtSnippetOut.Font = fdOutput.Font;
        txtSnippetOut.ForeColor = fdOutput.Color;
      }
    }

    /// <summary>
    /// Updates a setting's value in the executable's .config file under applicationSettings.
    /// Nothing happens when that file does not exist. The setting name is inserted directly into
    /// the XPath.
    /// </summary>
    private void SaveSetting(String setting, String value)
    {
      // Save it in the configuration file
      FileInfo fiConfig = new FileInfo(Application.ExecutablePath + ".config");
      if (fiConfig.Exists)
      {
        XmlDocument config = new XmlDocument();
        config.XmlResolver = null;
        config.Load(fiConfig.FullName);
        XmlNode node = config.SelectSingleNode(String.Format(@"configuration/applicationSettings/VALSAFEN.Tray.Properties.Settings/setting[@name='{0}']/value", setting));
        node.InnerText = value;
        config.Save(fiConfig.FullName);
      }
    }
    private void txtSnippetIn_FontChanged(object sender, EventArgs e)
    {
      // Only the name and size are saved, for example "Tahoma, 8.25pt"; style and colour are not
      // written.
      SaveSetting("Input_Font", txtSnippetIn.Font.Name + ", " + txtSnippetIn.Font.SizeInPoints + "pt");
    }
    private void txtSnippetOut_FontChanged(object sender, EventArgs e)
    {
      SaveSetting("Output_Font", txtSnippetOut.Font.Name + ", " + txtSnippetOut.Font.SizeInPoints + "pt");
    }

    private void formMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Always hides the window, but cancels only closes by the user, so the app stays in the tray
      // until Application.Exit runs.
      this.Hide();
      if (e.CloseReason == CloseReason.UserClosing)
        e.Cancel = true;
    }

    /// <summary>
    /// The watcher's SynchronizingObject is this form, so this runs on the UI thread. e.Name is
    /// relative to the root and may include a category folder.
    /// </summary>
    private void fswMyValsafen_Created(object sender, FileSystemEventArgs e)
    {
      // Files without a snippet extension are ignored; for snippets the menus are rebuilt before
      // the tree.
      if (!e.Name.EndsWith(".valsafen") && !e.Name.EndsWith(".scs") && !e.Name.EndsWith(".svb") && !e.Name.EndsWith(".swb") && !e.Name.EndsWith(".smx"))
        return;
      this.LoadMenus();
      this.LoadTree();
    }

    private void fswMyValsafen_Renamed(object sender, RenamedEventArgs e)
    {
      // Only the new name is checked, so renaming a snippet to an unrelated extension triggers no
      // refresh.
      if (!e.Name.EndsWith(".valsafen") && !e.Name.EndsWith(".scs") && !e.Name.EndsWith(".svb") && !e.Name.EndsWith(".swb") && !e.Name.EndsWith(".smx"))
        return;
      this.LoadMenus();
      this.LoadTree();
    }

    private void fswMyValsafen_Deleted(object sender, FileSystemEventArgs e)
    {
      // Deleting a category folder by itself does not match any extension and triggers no refresh.
      if (!e.Name.EndsWith(".valsafen") && !e.Name.EndsWith(".scs") && !e.Name.EndsWith(".svb") && !e.Name.EndsWith(".swb") && !e.Name.EndsWith(".smx"))
        return;
      this.LoadMenus();
      this.LoadTree();
    }

  }
}
