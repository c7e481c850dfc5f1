namespace VALSAFEN.Tray
{
  partial class formMain
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
      System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Home");
      System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Preferences");
      System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Snippets");
      System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("About...");
      this.notifyMain = new System.Windows.Forms.NotifyIcon(this.components);
      this.menuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.miRecent2Void = new System.Windows.Forms.ToolStripMenuItem();
      this.miRecent2Screen = new System.Windows.Forms.ToolStripMenuItem();
      this.miRecent2Clip = new System.Windows.Forms.ToolStripMenuItem();
      this.sepRecent = new System.Windows.Forms.ToolStripSeparator();
      this.miFileOverwrite = new System.Windows.Forms.ToolStripMenuItem();
      this.miFile2Void = new System.Windows.Forms.ToolStripMenuItem();
      this.miFile2Screen = new System.Windows.Forms.ToolStripMenuItem();
      this.miFile2Clip = new System.Windows.Forms.ToolStripMenuItem();
      this.sepFile = new System.Windows.Forms.ToolStripSeparator();
      this.miScreen2Void = new System.Windows.Forms.ToolStripMenuItem();
      this.miScreen2Screen = new System.Windows.Forms.ToolStripMenuItem();
      this.miScreen2Clip = new System.Windows.Forms.ToolStripMenuItem();
      this.sepScreen = new System.Windows.Forms.ToolStripSeparator();
      this.miClip2Void = new System.Windows.Forms.ToolStripMenuItem();
      this.miClip2Screen = new System.Windows.Forms.ToolStripMenuItem();
      this.miClip2Clip = new System.Windows.Forms.ToolStripMenuItem();
      this.sepClip = new System.Windows.Forms.ToolStripSeparator();
      this.miClose = new System.Windows.Forms.ToolStripMenuItem();
      this.ofdInput = new System.Windows.Forms.OpenFileDialog();
      this.tvMain = new System.Windows.Forms.TreeView();
      this.splitMain = new System.Windows.Forms.SplitContainer();
      this.webBrowser = new System.Windows.Forms.WebBrowser();
      this.splitSnippet = new System.Windows.Forms.SplitContainer();
      this.gbSnippetExecute = new System.Windows.Forms.GroupBox();
      this.tlpSnippet = new System.Windows.Forms.TableLayoutPanel();
      this.splitSnippetInOut = new System.Windows.Forms.SplitContainer();
      this.txtSnippetIn = new System.Windows.Forms.TextBox();
      this.lblSnippetInput = new System.Windows.Forms.Label();
      this.menuSnippetIn = new System.Windows.Forms.MenuStrip();
      this.miSnippetInLoad = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetInPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetInClear = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetInWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetInFont = new System.Windows.Forms.ToolStripMenuItem();
      this.txtSnippetOut = new System.Windows.Forms.TextBox();
      this.lblSnippetOutput = new System.Windows.Forms.Label();
      this.menuSnippetOut = new System.Windows.Forms.MenuStrip();
      this.miSnippetOutSave = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetOutCreate = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetOutOverwrite = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetOutAppend = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetOutCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetOutClear = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetOutWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.miSnippetOutFont = new System.Windows.Forms.ToolStripMenuItem();
      this.btnSnippetExecute = new System.Windows.Forms.Button();
      this.splitSnippetConfig = new System.Windows.Forms.SplitContainer();
      this.gbConfigure = new System.Windows.Forms.GroupBox();
      this.tvSnippetConfig = new System.Windows.Forms.TreeView();
      this.gbInformation = new System.Windows.Forms.GroupBox();
      this.txtSnippetInfo = new System.Windows.Forms.RichTextBox();
      this.sfdNew = new System.Windows.Forms.SaveFileDialog();
      this.ofdAppend = new System.Windows.Forms.OpenFileDialog();
      this.fswMyValsafen = new System.IO.FileSystemWatcher();
      this.fdInput = new System.Windows.Forms.FontDialog();
      this.fdOutput = new System.Windows.Forms.FontDialog();
      this.menuMain.SuspendLayout();
      this.splitMain.Panel1.SuspendLayout();
      this.splitMain.Panel2.SuspendLayout();
      this.splitMain.SuspendLayout();
      this.splitSnippet.Panel1.SuspendLayout();
      this.splitSnippet.Panel2.SuspendLayout();
      this.splitSnippet.SuspendLayout();
      this.gbSnippetExecute.SuspendLayout();
      this.tlpSnippet.SuspendLayout();
      this.splitSnippetInOut.Panel1.SuspendLayout();
      this.splitSnippetInOut.Panel2.SuspendLayout();
      this.splitSnippetInOut.SuspendLayout();
      this.menuSnippetIn.SuspendLayout();
      this.menuSnippetOut.SuspendLayout();
      this.splitSnippetConfig.Panel1.SuspendLayout();
      this.splitSnippetConfig.Panel2.SuspendLayout();
      this.splitSnippetConfig.SuspendLayout();
      this.gbConfigure.SuspendLayout();
      this.gbInformation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fswMyValsafen)).BeginInit();
      this.SuspendLayout();
      // 
      // notifyMain
      // 
      this.notifyMain.ContextMenuStrip = this.menuMain;
      this.notifyMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyMain.Icon")));
      this.notifyMain.Text = "S·O·S";
      this.notifyMain.Visible = true;
      this.notifyMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyMain_MouseClick);
      // 
      // menuMain
      // 
      this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRecent2Void,
            this.miRecent2Screen,
            this.miRecent2Clip,
            this.sepRecent,
            this.miFileOverwrite,
            this.miFile2Void,
            this.miFile2Screen,
            this.miFile2Clip,
            this.sepFile,
            this.miScreen2Void,
            this.miScreen2Screen,
            this.miScreen2Clip,
            this.sepScreen,
            this.miClip2Void,
            this.miClip2Screen,
            this.miClip2Clip,
            this.sepClip,
            this.miClose});
      this.menuMain.Name = "menuMain";
      this.menuMain.Size = new System.Drawing.Size(194, 336);
      // 
      // miRecent2Void
      // 
      this.miRecent2Void.Name = "miRecent2Void";
      this.miRecent2Void.Size = new System.Drawing.Size(193, 22);
      this.miRecent2Void.Text = "Recent -› Void";
      // 
      // miRecent2Screen
      // 
      this.miRecent2Screen.Name = "miRecent2Screen";
      this.miRecent2Screen.Size = new System.Drawing.Size(193, 22);
      this.miRecent2Screen.Text = "Recent -› Screen";
      // 
      // miRecent2Clip
      // 
      this.miRecent2Clip.Name = "miRecent2Clip";
      this.miRecent2Clip.Size = new System.Drawing.Size(193, 22);
      this.miRecent2Clip.Text = "Recent -› Clipboard";
      // 
      // sepRecent
      // 
      this.sepRecent.Name = "sepRecent";
      this.sepRecent.Size = new System.Drawing.Size(190, 6);
      // 
      // miFileOverwrite
      // 
      this.miFileOverwrite.Name = "miFileOverwrite";
      this.miFileOverwrite.Size = new System.Drawing.Size(193, 22);
      this.miFileOverwrite.Text = "File Overwrite...";
      // 
      // miFile2Void
      // 
      this.miFile2Void.Name = "miFile2Void";
      this.miFile2Void.Size = new System.Drawing.Size(193, 22);
      this.miFile2Void.Text = "File... -› Void";
      // 
      // miFile2Screen
      // 
      this.miFile2Screen.Name = "miFile2Screen";
      this.miFile2Screen.Size = new System.Drawing.Size(193, 22);
      this.miFile2Screen.Text = "File... -› Screen";
      // 
      // miFile2Clip
      // 
      this.miFile2Clip.Name = "miFile2Clip";
      this.miFile2Clip.Size = new System.Drawing.Size(193, 22);
      this.miFile2Clip.Text = "File... -› Clipboard";
      // 
      // sepFile
      // 
      this.sepFile.Name = "sepFile";
      this.sepFile.Size = new System.Drawing.Size(190, 6);
      // 
      // miScreen2Void
      // 
      this.miScreen2Void.Name = "miScreen2Void";
      this.miScreen2Void.Size = new System.Drawing.Size(193, 22);
      this.miScreen2Void.Text = "Screen -› Void";
      // 
      // miScreen2Screen
      // 
      this.miScreen2Screen.Name = "miScreen2Screen";
      this.miScreen2Screen.Size = new System.Drawing.Size(193, 22);
      this.miScreen2Screen.Text = "Screen -› Screen";
      // 
      // miScreen2Clip
      // 
      this.miScreen2Clip.Name = "miScreen2Clip";
      this.miScreen2Clip.Size = new System.Drawing.Size(193, 22);
      this.miScreen2Clip.Text = "Screen -› Clipboard";
      // 
      // sepScreen
      // 
      this.sepScreen.Name = "sepScreen";
      this.sepScreen.Size = new System.Drawing.Size(190, 6);
      // 
      // miClip2Void
      // 
      this.miClip2Void.Name = "miClip2Void";
      this.miClip2Void.Size = new System.Drawing.Size(193, 22);
      this.miClip2Void.Text = "Clipboard -› Void";
      // 
      // miClip2Screen
      // 
      this.miClip2Screen.Name = "miClip2Screen";
      this.miClip2Screen.Size = new System.Drawing.Size(193, 22);
      this.miClip2Screen.Text = "Clipboard -› Screen";
      // 
      // miClip2Clip
      // 
      this.miClip2Clip.Name = "miClip2Clip";
      this.miClip2Clip.Size = new System.Drawing.Size(193, 22);
      this.miClip2Clip.Text = "Clipboard -› Clipboard";
      // 
      // sepClip
      // 
      this.sepClip.Name = "sepClip";
      this.sepClip.Size = new System.Drawing.Size(190, 6);
      // 
      // miClose
      // 
      this.miClose.Name = "miClose";
      this.miClose.Size = new System.Drawing.Size(193, 22);
      this.miClose.Text = "Clos&e";
      this.miClose.Click += new System.EventHandler(this.miClose_Click);
      // 
      // ofdInput
      // 
      this.ofdInput.DefaultExt = "txt";
      this.ofdInput.Filter = "Text files (*.txt)|*.txt|XML files (*.xml)|*.xml|All files (*.*)|*.*";
      this.ofdInput.Title = "File input...";
      // 
      // tvMain
      // 
      this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvMain.Location = new System.Drawing.Point(5, 5);
      this.tvMain.Margin = new System.Windows.Forms.Padding(5);
      this.tvMain.Name = "tvMain";
      treeNode1.Name = "tvnHome";
      treeNode1.Text = "Home";
      treeNode2.Name = "tvnPreferences";
      treeNode2.Text = "Preferences";
      treeNode3.Name = "tvnSnippets";
      treeNode3.Text = "Snippets";
      treeNode4.Name = "tvnAbout";
      treeNode4.Text = "About...";
      this.tvMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
      this.tvMain.PathSeparator = "/";
      this.tvMain.Size = new System.Drawing.Size(215, 569);
      this.tvMain.TabIndex = 1;
      this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
      // 
      // splitMain
      // 
      this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitMain.Location = new System.Drawing.Point(0, 0);
      this.splitMain.Name = "splitMain";
      // 
      // splitMain.Panel1
      // 
      this.splitMain.Panel1.Controls.Add(this.tvMain);
      this.splitMain.Panel1.Padding = new System.Windows.Forms.Padding(5, 5, 0, 5);
      // 
      // splitMain.Panel2
      // 
      this.splitMain.Panel2.Controls.Add(this.webBrowser);
      this.splitMain.Panel2.Controls.Add(this.splitSnippet);
      this.splitMain.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);
      this.splitMain.Size = new System.Drawing.Size(866, 579);
      this.splitMain.SplitterDistance = 220;
      this.splitMain.TabIndex = 2;
      // 
      // webBrowser
      // 
      this.webBrowser.AllowWebBrowserDrop = false;
      this.webBrowser.CausesValidation = false;
      this.webBrowser.IsWebBrowserContextMenuEnabled = false;
      this.webBrowser.Location = new System.Drawing.Point(5, 495);
      this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowser.Name = "webBrowser";
      this.webBrowser.ScriptErrorsSuppressed = true;
      this.webBrowser.Size = new System.Drawing.Size(610, 80);
      this.webBrowser.TabIndex = 4;
      this.webBrowser.Url = new System.Uri("http://valsafen.example", System.UriKind.Absolute);
      this.webBrowser.WebBrowserShortcutsEnabled = false;
      // 
      // splitSnippet
      // 
      this.splitSnippet.Location = new System.Drawing.Point(5, 5);
      this.splitSnippet.Name = "splitSnippet";
      this.splitSnippet.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitSnippet.Panel1
      // 
      this.splitSnippet.Panel1.Controls.Add(this.gbSnippetExecute);
      // 
      // splitSnippet.Panel2
      // 
      this.splitSnippet.Panel2.Controls.Add(this.splitSnippetConfig);
      this.splitSnippet.Size = new System.Drawing.Size(625, 195);
      this.splitSnippet.SplitterDistance = 121;
      this.splitSnippet.TabIndex = 3;
      // 
      // gbSnippetExecute
      // 
      this.gbSnippetExecute.Controls.Add(this.tlpSnippet);
      this.gbSnippetExecute.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbSnippetExecute.Location = new System.Drawing.Point(0, 0);
      this.gbSnippetExecute.MinimumSize = new System.Drawing.Size(435, 130);
      this.gbSnippetExecute.Name = "gbSnippetExecute";
      this.gbSnippetExecute.Padding = new System.Windows.Forms.Padding(9, 3, 9, 9);
      this.gbSnippetExecute.Size = new System.Drawing.Size(625, 130);
      this.gbSnippetExecute.TabIndex = 0;
      this.gbSnippetExecute.TabStop = false;
      this.gbSnippetExecute.Text = "Execute";
      // 
      // tlpSnippet
      // 
      this.tlpSnippet.ColumnCount = 1;
      this.tlpSnippet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSnippet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpSnippet.Controls.Add(this.splitSnippetInOut, 0, 0);
      this.tlpSnippet.Controls.Add(this.btnSnippetExecute, 0, 1);
      this.tlpSnippet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpSnippet.Location = new System.Drawing.Point(9, 17);
      this.tlpSnippet.Name = "tlpSnippet";
      this.tlpSnippet.RowCount = 2;
      this.tlpSnippet.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSnippet.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tlpSnippet.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpSnippet.Size = new System.Drawing.Size(607, 104);
      this.tlpSnippet.TabIndex = 0;
      // 
      // splitSnippetInOut
      // 
      this.splitSnippetInOut.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitSnippetInOut.Location = new System.Drawing.Point(3, 3);
      this.splitSnippetInOut.Name = "splitSnippetInOut";
      // 
      // splitSnippetInOut.Panel1
      // 
      this.splitSnippetInOut.Panel1.Controls.Add(this.txtSnippetIn);
      this.splitSnippetInOut.Panel1.Controls.Add(this.lblSnippetInput);
      this.splitSnippetInOut.Panel1.Controls.Add(this.menuSnippetIn);
      // 
      // splitSnippetInOut.Panel2
      // 
      this.splitSnippetInOut.Panel2.Controls.Add(this.txtSnippetOut);
      this.splitSnippetInOut.Panel2.Controls.Add(this.lblSnippetOutput);
      this.splitSnippetInOut.Panel2.Controls.Add(this.menuSnippetOut);
      this.splitSnippetInOut.Size = new System.Drawing.Size(601, 48);
      this.splitSnippetInOut.SplitterDistance = 297;
      this.splitSnippetInOut.TabIndex = 1;
      // 
      // txtSnippetIn
      // 
      this.txtSnippetIn.BackColor = global::VALSAFEN.Tray.Properties.Settings.Default.Input_BackColor;
      this.txtSnippetIn.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSnippetIn.Font = global::VALSAFEN.Tray.Properties.Settings.Default.Input_Font;
      this.txtSnippetIn.ForeColor = global::VALSAFEN.Tray.Properties.Settings.Default.Input_ForeColor;
      this.txtSnippetIn.Location = new System.Drawing.Point(0, 37);
      this.txtSnippetIn.Multiline = true;
      this.txtSnippetIn.Name = "txtSnippetIn";
      this.txtSnippetIn.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtSnippetIn.Size = new System.Drawing.Size(297, 11);
      this.txtSnippetIn.TabIndex = 4;
      this.txtSnippetIn.FontChanged += new System.EventHandler(this.txtSnippetIn_FontChanged);
      // 
      // lblSnippetInput
      // 
      this.lblSnippetInput.AutoSize = true;
      this.lblSnippetInput.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblSnippetInput.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSnippetInput.Location = new System.Drawing.Point(0, 24);
      this.lblSnippetInput.Name = "lblSnippetInput";
      this.lblSnippetInput.Size = new System.Drawing.Size(41, 13);
      this.lblSnippetInput.TabIndex = 2;
      this.lblSnippetInput.Text = "Input:";
      // 
      // menuSnippetIn
      // 
      this.menuSnippetIn.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.menuSnippetIn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSnippetInLoad,
            this.miSnippetInPaste,
            this.miSnippetInClear,
            this.miSnippetInWindow,
            this.miSnippetInFont});
      this.menuSnippetIn.Location = new System.Drawing.Point(0, 0);
      this.menuSnippetIn.Name = "menuSnippetIn";
      this.menuSnippetIn.Size = new System.Drawing.Size(297, 24);
      this.menuSnippetIn.TabIndex = 3;
      // 
      // miSnippetInLoad
      // 
      this.miSnippetInLoad.Name = "miSnippetInLoad";
      this.miSnippetInLoad.Size = new System.Drawing.Size(45, 20);
      this.miSnippetInLoad.Text = "Load";
      this.miSnippetInLoad.Click += new System.EventHandler(this.miSnippetInLoad_Click);
      // 
      // miSnippetInPaste
      // 
      this.miSnippetInPaste.Name = "miSnippetInPaste";
      this.miSnippetInPaste.Size = new System.Drawing.Size(47, 20);
      this.miSnippetInPaste.Text = "Paste";
      this.miSnippetInPaste.Click += new System.EventHandler(this.miSnippetInPaste_Click);
      // 
      // miSnippetInClear
      // 
      this.miSnippetInClear.Name = "miSnippetInClear";
      this.miSnippetInClear.Size = new System.Drawing.Size(46, 20);
      this.miSnippetInClear.Text = "Clear";
      this.miSnippetInClear.Click += new System.EventHandler(this.miSnippetInClear_Click);
      // 
      // miSnippetInWindow
      // 
      this.miSnippetInWindow.Name = "miSnippetInWindow";
      this.miSnippetInWindow.Size = new System.Drawing.Size(63, 20);
      this.miSnippetInWindow.Text = "Window";
      this.miSnippetInWindow.Click += new System.EventHandler(this.miSnippetInWindow_Click);
      // 
      // miSnippetInFont
      // 
      this.miSnippetInFont.Name = "miSnippetInFont";
      this.miSnippetInFont.Size = new System.Drawing.Size(43, 20);
      this.miSnippetInFont.Text = "Font";
      this.miSnippetInFont.Click += new System.EventHandler(this.miSnippetInFont_Click);
      // 
      // txtSnippetOut
      // 
      this.txtSnippetOut.BackColor = global::VALSAFEN.Tray.Properties.Settings.Default.Output_BackColor;
      this.txtSnippetOut.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSnippetOut.Font = global::VALSAFEN.Tray.Properties.Settings.Default.Output_Font;
      this.txtSnippetOut.ForeColor = global::VALSAFEN.Tray.Properties.Settings.Default.Output_ForeColor;
      this.txtSnippetOut.Location = new System.Drawing.Point(0, 37);
      this.txtSnippetOut.Multiline = true;
      this.txtSnippetOut.Name = "txtSnippetOut";
      this.txtSnippetOut.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtSnippetOut.Size = new System.Drawing.Size(300, 11);
      this.txtSnippetOut.TabIndex = 5;
      this.txtSnippetOut.FontChanged += new System.EventHandler(this.txtSnippetOut_FontChanged);
      // 
      // lblSnippetOutput
      // 
      this.lblSnippetOutput.AutoSize = true;
      this.lblSnippetOutput.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblSnippetOutput.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSnippetOutput.Location = new System.Drawing.Point(0, 24);
      this.lblSnippetOutput.Name = "lblSnippetOutput";
      this.lblSnippetOutput.Size = new System.Drawing.Size(49, 13);
      this.lblSnippetOutput.TabIndex = 2;
      this.lblSnippetOutput.Text = "Output:";
      // 
      // menuSnippetOut
      // 
      this.menuSnippetOut.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.menuSnippetOut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSnippetOutSave,
            this.miSnippetOutCopy,
            this.miSnippetOutClear,
            this.miSnippetOutWindow,
            this.miSnippetOutFont});
      this.menuSnippetOut.Location = new System.Drawing.Point(0, 0);
      this.menuSnippetOut.Name = "menuSnippetOut";
      this.menuSnippetOut.Size = new System.Drawing.Size(300, 24);
      this.menuSnippetOut.TabIndex = 4;
      // 
      // miSnippetOutSave
      // 
      this.miSnippetOutSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSnippetOutCreate,
            this.miSnippetOutOverwrite,
            this.miSnippetOutAppend});
      this.miSnippetOutSave.Name = "miSnippetOutSave";
      this.miSnippetOutSave.Size = new System.Drawing.Size(43, 20);
      this.miSnippetOutSave.Text = "Save";
      // 
      // miSnippetOutCreate
      // 
      this.miSnippetOutCreate.Name = "miSnippetOutCreate";
      this.miSnippetOutCreate.Size = new System.Drawing.Size(134, 22);
      this.miSnippetOutCreate.Text = "Create...";
      this.miSnippetOutCreate.Click += new System.EventHandler(this.miSnippetOutCreate_Click);
      // 
      // miSnippetOutOverwrite
      // 
      this.miSnippetOutOverwrite.Name = "miSnippetOutOverwrite";
      this.miSnippetOutOverwrite.Size = new System.Drawing.Size(134, 22);
      this.miSnippetOutOverwrite.Text = "Overwrite...";
      this.miSnippetOutOverwrite.Click += new System.EventHandler(this.miSnippetOutOverwrite_Click);
      // 
      // miSnippetOutAppend
      // 
      this.miSnippetOutAppend.Name = "miSnippetOutAppend";
      this.miSnippetOutAppend.Size = new System.Drawing.Size(134, 22);
      this.miSnippetOutAppend.Text = "Append...";
      this.miSnippetOutAppend.Click += new System.EventHandler(this.miSnippetOutAppend_Click);
      // 
      // miSnippetOutCopy
      // 
      this.miSnippetOutCopy.Name = "miSnippetOutCopy";
      this.miSnippetOutCopy.Size = new System.Drawing.Size(64, 20);
      this.miSnippetOutCopy.Text = "Copy All";
      this.miSnippetOutCopy.Click += new System.EventHandler(this.miSnippetOutCopy_Click);
      // 
      // miSnippetOutClear
      // 
      this.miSnippetOutClear.Name = "miSnippetOutClear";
      this.miSnippetOutClear.Size = new System.Drawing.Size(46, 20);
      this.miSnippetOutClear.Text = "Clear";
      this.miSnippetOutClear.Click += new System.EventHandler(this.miSnippetOutClear_Click);
      // 
      // miSnippetOutWindow
      // 
      this.miSnippetOutWindow.Name = "miSnippetOutWindow";
      this.miSnippetOutWindow.Size = new System.Drawing.Size(63, 20);
      this.miSnippetOutWindow.Text = "Window";
      this.miSnippetOutWindow.Click += new System.EventHandler(this.miSnippetOutWindow_Click);
      // 
      // miSnippetOutFont
      // 
      this.miSnippetOutFont.Name = "miSnippetOutFont";
      this.miSnippetOutFont.Size = new System.Drawing.Size(43, 20);
      this.miSnippetOutFont.Text = "Font";
      this.miSnippetOutFont.Click += new System.EventHandler(this.miSnippetOutFont_Click);
      // 
      // btnSnippetExecute
      // 
      this.btnSnippetExecute.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnSnippetExecute.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSnippetExecute.Location = new System.Drawing.Point(3, 57);
      this.btnSnippetExecute.Name = "btnSnippetExecute";
      this.btnSnippetExecute.Size = new System.Drawing.Size(601, 44);
      this.btnSnippetExecute.TabIndex = 0;
      this.btnSnippetExecute.Text = "• • •  Execute Snippet  • • •";
      this.btnSnippetExecute.UseVisualStyleBackColor = true;
      this.btnSnippetExecute.Click += new System.EventHandler(this.btnSnippetExecute_Click);
      // 
      // splitSnippetConfig
      // 
      this.splitSnippetConfig.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitSnippetConfig.Location = new System.Drawing.Point(0, 0);
      this.splitSnippetConfig.Name = "splitSnippetConfig";
      // 
      // splitSnippetConfig.Panel1
      // 
      this.splitSnippetConfig.Panel1.Controls.Add(this.gbConfigure);
      // 
      // splitSnippetConfig.Panel2
      // 
      this.splitSnippetConfig.Panel2.Controls.Add(this.gbInformation);
      this.splitSnippetConfig.Size = new System.Drawing.Size(625, 70);
      this.splitSnippetConfig.SplitterDistance = 311;
      this.splitSnippetConfig.TabIndex = 4;
      // 
      // gbConfigure
      // 
      this.gbConfigure.Controls.Add(this.tvSnippetConfig);
      this.gbConfigure.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbConfigure.Location = new System.Drawing.Point(0, 0);
      this.gbConfigure.Name = "gbConfigure";
      this.gbConfigure.Padding = new System.Windows.Forms.Padding(9, 3, 9, 9);
      this.gbConfigure.Size = new System.Drawing.Size(311, 70);
      this.gbConfigure.TabIndex = 1;
      this.gbConfigure.TabStop = false;
      this.gbConfigure.Text = "Configure";
      // 
      // tvSnippetConfig
      // 
      this.tvSnippetConfig.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvSnippetConfig.LabelEdit = true;
      this.tvSnippetConfig.Location = new System.Drawing.Point(9, 17);
      this.tvSnippetConfig.Margin = new System.Windows.Forms.Padding(5);
      this.tvSnippetConfig.Name = "tvSnippetConfig";
      this.tvSnippetConfig.PathSeparator = "/";
      this.tvSnippetConfig.Size = new System.Drawing.Size(293, 44);
      this.tvSnippetConfig.TabIndex = 2;
      this.tvSnippetConfig.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvSnippetConfig_AfterLabelEdit);
      this.tvSnippetConfig.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvSnippetConfig_BeforeLabelEdit);
      // 
      // gbInformation
      // 
      this.gbInformation.Controls.Add(this.txtSnippetInfo);
      this.gbInformation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbInformation.Location = new System.Drawing.Point(0, 0);
      this.gbInformation.Name = "gbInformation";
      this.gbInformation.Padding = new System.Windows.Forms.Padding(9, 3, 9, 9);
      this.gbInformation.Size = new System.Drawing.Size(310, 70);
      this.gbInformation.TabIndex = 2;
      this.gbInformation.TabStop = false;
      this.gbInformation.Text = "Information";
      // 
      // txtSnippetInfo
      // 
      this.txtSnippetInfo.BackColor = System.Drawing.SystemColors.Control;
      this.txtSnippetInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtSnippetInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSnippetInfo.Location = new System.Drawing.Point(9, 17);
      this.txtSnippetInfo.Name = "txtSnippetInfo";
      this.txtSnippetInfo.ReadOnly = true;
      this.txtSnippetInfo.Size = new System.Drawing.Size(292, 44);
      this.txtSnippetInfo.TabIndex = 0;
      this.txtSnippetInfo.Text = "";
      // 
      // sfdNew
      // 
      this.sfdNew.DefaultExt = "txt";
      this.sfdNew.Filter = "Text files|*.txt|All files|*.*";
      this.sfdNew.Title = "Save As...";
      // 
      // ofdAppend
      // 
      this.ofdAppend.DefaultExt = "txt";
      this.ofdAppend.Filter = "Text files|*.txt|All files|*.*";
      this.ofdAppend.Title = "Append...";
      // 
      // fswMyValsafen
      // 
      this.fswMyValsafen.EnableRaisingEvents = true;
      this.fswMyValsafen.Filter = "*";
      this.fswMyValsafen.IncludeSubdirectories = true;
      this.fswMyValsafen.SynchronizingObject = this;
      this.fswMyValsafen.Renamed += new System.IO.RenamedEventHandler(this.fswMyValsafen_Renamed);
      this.fswMyValsafen.Deleted += new System.IO.FileSystemEventHandler(this.fswMyValsafen_Deleted);
      this.fswMyValsafen.Created += new System.IO.FileSystemEventHandler(this.fswMyValsafen_Created);
      // 
      // fdInput
      // 
      this.fdInput.Color = global::VALSAFEN.Tray.Properties.Settings.Default.Input_ForeColor;
      this.fdInput.Font = global::VALSAFEN.Tray.Properties.Settings.Default.Input_Font;
      this.fdInput.FontMustExist = true;
      this.fdInput.ShowColor = true;
      // 
      // fdOutput
      // 
      this.fdOutput.Color = global::VALSAFEN.Tray.Properties.Settings.Default.Output_ForeColor;
      this.fdOutput.Font = global::VALSAFEN.Tray.Properties.Settings.Default.Output_Font;
      this.fdOutput.FontMustExist = true;
      this.fdOutput.ShowColor = true;
      // 
      // formMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(866, 579);
      this.Controls.Add(this.splitMain);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "formMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Snippets on Steroids (S·O·S) v#.#";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMain_FormClosing);
      this.Resize += new System.EventHandler(this.formMain_Resize);
      this.menuMain.ResumeLayout(false);
      this.splitMain.Panel1.ResumeLayout(false);
      this.splitMain.Panel2.ResumeLayout(false);
      this.splitMain.ResumeLayout(false);
      this.splitSnippet.Panel1.ResumeLayout(false);
      this.splitSnippet.Panel2.ResumeLayout(false);
      this.splitSnippet.ResumeLayout(false);
      this.gbSnippetExecute.ResumeLayout(false);
      this.tlpSnippet.ResumeLayout(false);
      this.splitSnippetInOut.Panel1.ResumeLayout(false);
      this.splitSnippetInOut.Panel1.PerformLayout();
      this.splitSnippetInOut.Panel2.ResumeLayout(false);
      this.splitSnippetInOut.Panel2.PerformLayout();
      this.splitSnippetInOut.ResumeLayout(false);
      this.menuSnippetIn.ResumeLayout(false);
      this.menuSnippetIn.PerformLayout();
      this.menuSnippetOut.ResumeLayout(false);
      this.menuSnippetOut.PerformLayout();
      this.splitSnippetConfig.Panel1.ResumeLayout(false);
      this.splitSnippetConfig.Panel2.ResumeLayout(false);
      this.splitSnippetConfig.ResumeLayout(false);
      this.gbConfigure.ResumeLayout(false);
      this.gbInformation.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fswMyValsafen)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.NotifyIcon notifyMain;
    private System.Windows.Forms.ContextMenuStrip menuMain;
    private System.Windows.Forms.ToolStripSeparator sepScreen;
    private System.Windows.Forms.ToolStripMenuItem miClose;
    private System.Windows.Forms.ToolStripSeparator sepFile;
    private System.Windows.Forms.OpenFileDialog ofdInput;
    private System.Windows.Forms.TreeView tvMain;
    private System.Windows.Forms.SplitContainer splitMain;
    private System.Windows.Forms.GroupBox gbSnippetExecute;
    private System.Windows.Forms.Button btnSnippetExecute;
    private System.Windows.Forms.TableLayoutPanel tlpSnippet;
    private System.Windows.Forms.GroupBox gbConfigure;
    private System.Windows.Forms.Label lblSnippetInput;
    private System.Windows.Forms.MenuStrip menuSnippetIn;
    private System.Windows.Forms.ToolStripMenuItem miSnippetInClear;
    private System.Windows.Forms.Label lblSnippetOutput;
    private System.Windows.Forms.ToolStripMenuItem miSnippetInLoad;
    private System.Windows.Forms.ToolStripMenuItem miSnippetInPaste;
    private System.Windows.Forms.MenuStrip menuSnippetOut;
    private System.Windows.Forms.ToolStripMenuItem miSnippetOutSave;
    private System.Windows.Forms.ToolStripMenuItem miSnippetOutCreate;
    private System.Windows.Forms.ToolStripMenuItem miSnippetOutOverwrite;
    private System.Windows.Forms.ToolStripMenuItem miSnippetOutAppend;
    private System.Windows.Forms.ToolStripMenuItem miSnippetOutCopy;
    private System.Windows.Forms.ToolStripMenuItem miSnippetOutClear;
    private System.Windows.Forms.TreeView tvSnippetConfig;
    private System.Windows.Forms.GroupBox gbInformation;
    private System.Windows.Forms.RichTextBox txtSnippetInfo;
    private System.Windows.Forms.SaveFileDialog sfdNew;
    private System.Windows.Forms.OpenFileDialog ofdAppend;
    private System.Windows.Forms.SplitContainer splitSnippetConfig;
    private System.Windows.Forms.SplitContainer splitSnippet;
    private System.Windows.Forms.WebBrowser webBrowser;
    private System.Windows.Forms.ToolStripMenuItem miFileOverwrite;
    private System.Windows.Forms.ToolStripMenuItem miFile2Void;
    private System.Windows.Forms.ToolStripMenuItem miFile2Screen;
    private System.Windows.Forms.ToolStripMenuItem miFile2Clip;
    private System.Windows.Forms.ToolStripMenuItem miScreen2Void;
    private System.Windows.Forms.ToolStripMenuItem miScreen2Screen;
    private System.Windows.Forms.ToolStripMenuItem miScreen2Clip;
    private System.Windows.Forms.ToolStripMenuItem miClip2Void;
    private System.Windows.Forms.ToolStripMenuItem miClip2Screen;
    private System.Windows.Forms.ToolStripMenuItem miClip2Clip;
    private System.Windows.Forms.ToolStripSeparator sepClip;
    private System.Windows.Forms.ToolStripMenuItem miSnippetInWindow;
    private System.Windows.Forms.ToolStripMenuItem miSnippetOutWindow;
    private System.Windows.Forms.FontDialog fdInput;
    private System.Windows.Forms.FontDialog fdOutput;
    private System.Windows.Forms.ToolStripMenuItem miSnippetOutFont;
    private System.Windows.Forms.ToolStripMenuItem miSnippetInFont;
    private System.Windows.Forms.SplitContainer splitSnippetInOut;
    private System.Windows.Forms.TextBox txtSnippetIn;
    private System.Windows.Forms.TextBox txtSnippetOut;
    private System.IO.FileSystemWatcher fswMyValsafen;
    private System.Windows.Forms.ToolStripMenuItem miRecent2Void;
    private System.Windows.Forms.ToolStripSeparator sepRecent;
    private System.Windows.Forms.ToolStripMenuItem miRecent2Screen;
    private System.Windows.Forms.ToolStripMenuItem miRecent2Clip;
  }
}
