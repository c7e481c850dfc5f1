/*
 * Builds a Visual Studio add-in that turns files under the user's "My VALSAFEN" folder into
 * commands on the code editor's context menu and runs them against the selected text. On startup,
 * OnConnection makes one submenu per subfolder and one command per snippet file, naming each
 * command after the file's full path in hex. QueryStatus shows these commands only while text is
 * selected. Exec decodes the path back and passes the selection to ExecuteSnippet, which runs,
 * compiles, downloads or chains the snippet by extension and returns its text. That text then
 * replaces the selection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Extensibility;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using System.Windows.Forms;
using System.Text;
namespace VALSAFEN.VSA
{
	public class Connect : IDTExtensibility2, IDTCommandTarget
	{
		/// <summary>
		/// Shared by every static snippet runner, because temp files, compiler output and macro
		/// lines all resolve against this folder.
		/// </summary>
		private static DirectoryInfo _myValsafenPath;

		/// <summary>The directory where "My VALSAFEN" resides</summary>
		public static DirectoryInfo MyValsafenPath
		{
			// Built lazily from the Documents folder plus "\My VALSAFEN" unless the setter has
			// already supplied a directory.
			get
			{
				if (_myValsafenPath == null)
				{
					_myValsafenPath = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\My VALSAFEN");
				}
				return _myValsafenPath;
			}
			set { _myValsafenPath = value; }
		}

		private CommandBar _valsafenBar;
		private Commands2 Commands
		{
			get { return (Commands2)_applicationObject.Commands; }
		}
		private _CommandBars CommandBars
		{
			get { return (_CommandBars)_applicationObject.CommandBars; }
		}
		private CommandBar ContextBar
		{
			get { return CommandBars["Code Window"]; }
		}
		/// <summary>
		/// Cached after first use, and reset by OnDisconnection so the next access rebuilds it.
		/// </summary>
		private CommandBar ValsafenBar
		{
			get
			{
				if (_valsafenBar == null)
				{
					// Looks for an existing bar under ProgID + ".Snippets" and renames it to the
					// display name.
					var barname = GetCommandName("Snippets");
					try
					{
						_valsafenBar = (CommandBar)Commands.Item(barname, 0);
						if (_valsafenBar.Name == barname)
						{
							_valsafenBar.Name = GetAddinName(false);
						}
					}
					catch
					{
						// The lookup throws when no such bar exists. A "Snippets" submenu is then
						// created at position 1 of the editor's context menu.
						_valsafenBar = (CommandBar)Commands.AddCommandBar("Snippets", vsCommandBarType.vsCommandBarTypeMenu, ContextBar, 1);
						_valsafenBar.Name = GetAddinName(false);
					}
				}
				return _valsafenBar;
			}
		}

		private string GetAddinName(bool extra)
		{
			if (!extra)
			{
				return "Snippets on Steroids";
			}
			return "Snippets on Steroids (S·O·S)";
		}

		/// <summary>
		/// Joins the add-in ProgID and the given parts with dots, so "Snippets" and "Tools" give
		/// ProgID + ".Snippets.Tools".
		/// </summary>
		private string GetCommandName(params string[] names)
		{
			var id = _addInInstance.ProgID;
			if (names.Length > 0)
			{
				id += '.' + string.Join(".", names);
			}
			return id;
		}
		private string GetCommandName()
		{
			// Passing one empty part still appends the dot, giving ProgID + ".". Exec, QueryStatus
			// and OnDisconnection use this as the prefix for the add-in's commands.
			return GetCommandName(string.Empty);
		}

		private DTE2 _applicationObject;
		private AddIn _addInInstance;

		public Connect()
		{
		}

		private void AddBars()
		{
			Command cmd;
			try
			{
				cmd = Commands.Item(_applicationObject.Name + ".Menu", 0);
			}
			catch
			{
				object[] contextUIGUIDs = new object[] { };
				cmd = Commands.AddNamedCommand2(_addInInstance, "Menu", "Snippets on Steroids", "Snippets on Steroids", true, 59, ref contextUIGUIDs, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStyleText, vsCommandControlType.vsCommandControlTypeButton);
			}
			cmd.AddControl(ContextBar, 1);
		}

		/// <summary>
		/// Writes each character as four uppercase hex digits, so "C:" becomes "0043003A". The
		/// output contains no dots, so Exec can find it after the last '.' in a command name.
		/// </summary>
		private string String2Hex(string text)
		{
			var sb = new StringBuilder();
			foreach (var c in text)
			{
				sb.Append(((int)c).ToString("x4").ToUpper());
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reverses String2Hex four digits at a time. If parsing fails, a message box appears and
		/// the characters decoded so far are returned.
		/// </summary>
		private string Hex2String(string text)
		{
			var sb = new StringBuilder();
			try
			{
				for (int i = 0; i < text.Length; i += 4)
				{
					sb.Append(Convert.ToChar(Convert.ToInt32(text.Substring(i, 4), 16)));
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}
			return sb.ToString();
		}

		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			_applicationObject = (DTE2)application;
			_addInInstance = (AddIn)addInInst;

			// Menus are built only when the add-in loads at or after startup; other connect modes
			// only store the application and add-in objects.
			if (connectMode == ext_ConnectMode.ext_cm_AfterStartup || connectMode == ext_ConnectMode.ext_cm_Startup)
			{
				try
				{
					// A visible bar means the menus already exist, so building them again is
					// skipped.
					if (ValsafenBar.Visible)
					{
						return;
					}
					var dirs = new List<DirectoryInfo>(MyValsafenPath.GetDirectories());
					foreach (var dir in dirs)
					{
						var cat = CreateCategory(dir);
						var files = new List<FileInfo>();
						// .valsafen files have no branch of their own in ExecuteSnippet and are
						// run as executables.
						files.AddRange(dir.GetFiles("*.valsafen", SearchOption.TopDirectoryOnly));
						files.AddRange(dir.GetFiles("*.scs", SearchOption.TopDirectoryOnly));
						files.AddRange(dir.GetFiles("*.svb", SearchOption.TopDirectoryOnly));
						files.AddRange(dir.GetFiles("*.swb", SearchOption.TopDirectoryOnly));
						files.AddRange(dir.GetFiles("*.smx", SearchOption.TopDirectoryOnly));
						foreach (var file in files)
						{
							CreateSnippet(cat, file);
						}
					}
				}
				catch (ArgumentException)
				{
				}
				catch (DirectoryNotFoundException)
				{
				}
			}
		}

		private CommandBar CreateCategory(DirectoryInfo category)
		{
			try
			{
				// Appends the submenu after the controls already on the bar.
				return (CommandBar)Commands.AddCommandBar(category.Name, vsCommandBarType.vsCommandBarTypeMenu, ValsafenBar, ValsafenBar.Controls.Count + 1);
			}
			catch (ArgumentException)
			{
				// AddCommandBar throws ArgumentException when the submenu already exists, so the
				// existing bar is fetched by its full command name instead.
				string key = GetCommandName("Snippets", category.Name);
				return CommandBars[key];
			}
		}

		private CommandBarControl CreateSnippet(CommandBar category, FileInfo file)
		{
			CommandBarControl ctl;
			Command cmd;
			object[] options = new object[0];
			// The hex-encoded full path serves as both command name and control tag. Exec recovers
			// the path from the name, and the catch below finds the control by the tag.
			var key = String2Hex(file.FullName);
			var text = Path.GetFileNameWithoutExtension(file.Name);
			try
			{
				cmd = Commands.AddNamedCommand(_addInInstance, key, text, text, true, 1, ref options, (int)vsCommandStatus.vsCommandStatusEnabled);
				ctl = (CommandBarControl)cmd.AddControl(category, category.Controls.Count + 1);
				ctl.Tag = key;
			}
			catch (ArgumentException)
			{
				// The command already exists, so its control is searched for recursively under the
				// add-in bar by tag.
				ctl = ValsafenBar.FindControl(null, null, key, null, true);
			}
			return ctl;
		}

		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			try
			{
				// Deletes every command whose name carries the ProgID + "." prefix, then removes
				// the bar. Any failure is swallowed so unloading continues.
				foreach (Command cmd in Commands)
				{
					if (cmd.Name.StartsWith(GetCommandName()))
					{
						cmd.Delete();
					}
				}
				Commands.RemoveCommandBar(ValsafenBar);
				_valsafenBar = null;
			}
			catch { }
		}

		public void OnAddInsUpdate(ref Array custom)
		{
		}

		public void OnStartupComplete(ref Array custom)
		{
		}

		public void OnBeginShutdown(ref Array custom)
		{
		}

		public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
		{
			// Commands outside the add-in's prefix, and non-default execute options, are left
			// unhandled for Visual Studio.
			handled = false;
			var text = string.Empty;
			if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
				if (commandName.StartsWith(GetCommandName()))
				{
					handled = true;
					var snippet = Hex2String(commandName.Substring(commandName.LastIndexOf('.') + 1));
					TextSelection sel = null;
					try
					{
						sel = (TextSelection)_applicationObject.ActiveDocument.Selection;
					}
					catch { }
					// With no active document or an empty selection, text stays empty and the
					// editor is not changed.
					if (sel != null && !sel.IsEmpty)
					{
						text = ExecuteSnippet(snippet, sel.Text);
					}
					// Only a non-empty result that differs from the selection is written. Error
					// strings returned by the runners also count and replace the selection.
					if (!string.IsNullOrEmpty(text) && !sel.Text.Equals(text))
					{
						sel.Text = text;
					}
				}
			}
		}

		/// <summary>
		/// Chooses a runner by extension, ignoring case. Any other extension, .valsafen included,
		/// is started directly as a program.
		/// </summary>
		public static string ExecuteSnippet(string snippet, string input)
		{
			var result = string.Empty;
			if (snippet.ToLower().EndsWith(".scs"))
			{
				result = ExecuteSnippetCS(snippet, input);
			}
			else if (snippet.ToLower().EndsWith(".svb"))
			{
				result = ExecuteSnippetVB(snippet, input);
			}
			else if (snippet.ToLower().EndsWith(".swb"))
			{
				result = ExecuteSnippetWeb(snippet, input);
			}
			else if (snippet.ToLower().EndsWith(".smx"))
			{
				result = ExecuteSnippetMacro(snippet, input);
			}
			else
			{
				result = ExecuteSnippetExe(snippet, input);
			}
			return result;
		}

		private static string ExecuteSnippetExe(string snippet, string input)
		{
			var pi = new System.Diagnostics.ProcessStartInfo(snippet);
			pi.CreateNoWindow = true;
			pi.UseShellExecute = false;
			pi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
			pi.RedirectStandardInput = true;
			pi.RedirectStandardOutput = true;
			// Runs the program from the folder that contains it.
			pi.WorkingDirectory = new DirectoryInfo(snippet).Parent.FullName;
			var p = new System.Diagnostics.Process();
			p.StartInfo = pi;
			p.Start();
			// Reading stdout starts before stdin is written, so a child that writes while input is
			// still being sent does not block both sides.
			var reading = p.StandardOutput.ReadToEndAsync();
			p.StandardInput.Write(input);
			p.StandardInput.Close();
			var text = reading.Result;
			// If nothing came back on stdout, the program is started again with the input passed
			// as a single quoted argument. For example, a"b is passed as "a\"b".
			if (string.IsNullOrEmpty(text))
			{
				p.StartInfo.RedirectStandardInput = false;
				p.StartInfo.Arguments = "\"" + input.Replace("\\\"", "\\\\\"").Replace("\"", "\\\"") + "\"";
				p.Start();
				text = p.StandardOutput.ReadToEnd();
			}
			p.WaitForExit();
			p.Close();
			return text;
		}

		private static string ExecuteProcess(string file, string args)
		{
			try
			{
				System.Diagnostics.Process process = new System.Diagnostics.Process();
				System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
				startInfo.FileName = file;
				startInfo.Arguments = args;
				startInfo.RedirectStandardOutput = true;
				startInfo.UseShellExecute = false;
				startInfo.CreateNoWindow = true;
				process.StartInfo = startInfo;
				process.Start();
				StreamReader sr = process.StandardOutput;
				var result = sr.ReadToEnd();
				sr.Close();
				process.WaitForExit();
				process.Close();
				return result;
			}
			catch (Exception ex)
			{
				return ex.ToString();
			}
		}

		private static string ExecuteSnippetCS(string snippet, string input)
		{
			try
			{
				var code = File.ReadAllText(snippet);
				if (string.IsNullOrEmpty(code))
				{
					return "No code found in the snippet.";
				}
				// Uses the .NET Framework v3.5 compiler found beside the System folder.
				var cscPath = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\..\Microsoft.NET\Framework\v3.5\csc.exe");
				if (!cscPath.Exists)
				{
					return "C# compiler not found.";
				}
				var tempDirectory = MyValsafenPath.FullName;
				var tempbase = tempDirectory + "\\temp";
				var tempexe = tempbase + ".valsafen.exe";
				var tempcs = tempbase + ".temp.cs";
				// Setting the current directory lets the relative /out name and the *.cs wildcard
				// resolve inside My VALSAFEN. The wildcard compiles every .cs file at that
				// folder's top level, not only the temp file.
				File.WriteAllText(tempcs, code);
				Environment.CurrentDirectory = tempDirectory;
				// The old executable is deleted first, so its presence after compiling shows that
				// this build succeeded.
				if (File.Exists(tempexe))
				{
					File.Delete(tempexe);
				}
				var msgs = ExecuteProcess(cscPath.FullName, "/target:exe /out:temp.valsafen.exe *.cs");
				if (File.Exists(tempcs))
				{
					File.Delete(tempcs);
				}
				if (File.Exists(tempexe))
				{
					return ExecuteSnippetExe(tempexe, input);
				}
				// If no executable was produced, the compiler's stdout, which carries its
				// messages, becomes the result.
				return msgs;
			}
			catch
			{
				return "An exception occurred while compiling the snippet.";
			}
		}

		/// <summary>
		/// Follows the same steps as ExecuteSnippetCS, using vbc and .vb files.
		/// </summary>
		private static string ExecuteSnippetVB(string snippet, string input)
		{
			try
			{
				var code = File.ReadAllText(snippet);
				if (string.IsNullOrEmpty(code))
				{
					return "No code found in the snippet.";
				}
				var vbcPath = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\..\Microsoft.NET\Framework\v3.5\vbc.exe");
				if (!vbcPath.Exists)
				{
					return "VB.NET compiler not found.";
				}
				var tempDirectory = MyValsafenPath.FullName;
				var tempbase = tempDirectory + "\\temp";
				var tempexe = tempbase + ".valsafen.exe";
				var tempvb = tempbase + ".temp.vb";
				File.WriteAllText(tempvb, code);
				Environment.CurrentDirectory = tempDirectory;
				if (File.Exists(tempexe))
				{
					File.Delete(tempexe);
				}
				var msgs = ExecuteProcess(vbcPath.FullName, "/target:exe /out:temp.valsafen.exe *.vb");
				if (File.Exists(tempvb))
				{
					File.Delete(tempvb);
				}
				if (File.Exists(tempexe))
				{
					return ExecuteSnippetExe(tempexe, input);
				}
				return msgs;
			}
			catch
			{
				return "An exception occurred while compiling the snippet.";
			}
		}

		private static string ExecuteSnippetWeb(string snippet, string input)
		{
			try
			{
				string code = string.Empty;
				// The snippet file holds only a URL. The downloaded body is treated as C# source
				// and compiled and run as in ExecuteSnippetCS.
				string url = File.ReadAllText(snippet).Trim();
				System.Net.WebRequest http = System.Net.WebRequest.CreateDefault(new Uri(url));
				System.Net.WebResponse response = http.GetResponse();
				Stream stream = response.GetResponseStream();
				StreamReader reader = new StreamReader(stream);
				code = reader.ReadToEnd();
				response.Close();
				if (string.IsNullOrEmpty(code))
				{
					return "No code found in the snippet.";
				}
				var cscPath = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\..\Microsoft.NET\Framework\v3.5\csc.exe");
				if (!cscPath.Exists)
				{
					return "C# compiler not found.";
				}
				var tempDirectory = MyValsafenPath.FullName;
				var tempbase = tempDirectory + "\\temp";
				var tempexe = tempbase + ".valsafen.exe";
				var tempcs = tempbase + ".temp.cs";
				File.WriteAllText(tempcs, code);
				Environment.CurrentDirectory = tempDirectory;
				if (File.Exists(tempexe))
				{
					File.Delete(tempexe);
				}
				var msgs = ExecuteProcess(cscPath.FullName, "/target:exe /out:temp.valsafen.exe *.cs");
				if (File.Exists(tempcs))
				{
					File.Delete(tempcs);
				}
				if (File.Exists(tempexe))
				{
					return ExecuteSnippetExe(tempexe, input);
				}
				return msgs;
			}
			catch(Exception ex)
			{
				return "An exception occurred while compiling the snippet.\r\n" + ex.ToString();
			}
		}

		/// <summary>
		/// Each line names a snippet path relative to My VALSAFEN. Each step's output becomes the
		/// next step's input, and a line naming another .smx file nests another chain.
		/// </summary>
		private static string ExecuteSnippetMacro(string snippet, string input)
		{
			try
			{
				var snippets = File.ReadAllLines(snippet);
				var data = input;
				foreach (var s in snippets)
				{
					var snippetPath = MyValsafenPath.FullName + "\\" + s;
					data = ExecuteSnippet(snippetPath, data);
				}
				return data;
			}
			catch (Exception ex)
			{
				return ex.ToString();
			}
		}

		public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
		{
			if (commandName.StartsWith(GetCommandName()))
			{
				TextSelection sel = null;
				try
				{
					sel = (TextSelection)_applicationObject.ActiveDocument.Selection;
				}
				catch { }
				// Commands are shown and enabled only while text is selected and hidden otherwise,
				// matching Exec, which does nothing without a selection.
				if (sel != null && !sel.IsEmpty)
				{
					status = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
				}
				else
				{
					status = vsCommandStatus.vsCommandStatusInvisible;
				}
			}
		}
	}
}
