/*
 * Builds a temporary snippet folder for the tests and reflection helpers for driving WinForms
 * dialogs. The constructor writes one snippet of each kind, starts a local HTTP server that serves
 * the .swb snippet's C# source, and points formMain at the folder. When polls the open forms on a
 * UI timer; Choose, MessageBoxText and Type use it, so they must be called before the code that
 * shows the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VALSAFEN.Tray;

namespace VALSAFEN.Tests
{
    // A "My VALSAFEN" folder with each kind of snippet, and ways into the tray's window.
    public class MyValsafen : IDisposable
    {
        // Under a user folder whose name is not in Latin letters.
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "valsafen-" + Guid.NewGuid().ToString("N"), "Пётр", "My VALSAFEN");
        readonly HttpListener listener = new HttpListener();

        public MyValsafen()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Code"));
            Snippets.Copy(Snippets.Exe("ROT13"), null, Path.Combine(Folder, "Text"));
            // The executable takes the .valsafen extension, and its .config is named after the new
            // file name so the .NET runtime finds its appSettings.
            File.Move(Path.Combine(Folder, "Text", "ROT13.exe"), Path.Combine(Folder, "Text", "ROT13.valsafen"));
            // Besides a Shift of 13, the meta_ keys hold a title, an author and an example pair:
            // abc rotated by 13 gives nop.
            File.WriteAllText(Path.Combine(Folder, "Text", "ROT13.valsafen.config"), "<?xml version=\"1.0\"?>\n<configuration>\n  <appSettings>\n    <add key=\"Shift\" value=\"13\"/>\n"
                + "    <add key=\"meta_Title\" value=\"Rotate\"/>\n    <add key=\"meta_Author\" value=\"Ann\"/>\n    <add key=\"meta_ExBefore\" value=\"abc\"/>\n    <add key=\"meta_ExAfter\" value=\"nop\"/>\n  </appSettings>\n</configuration>\n");
            Write("Code/Upper.scs", "class P { static void Main() { System.Console.Write(System.Console.In.ReadToEnd().ToUpper()); } }");
            Write("Code/Reverse.svb", "Module M\nSub Main()\nSystem.Console.Write(StrReverse(System.Console.In.ReadToEnd()))\nEnd Sub\nEnd Module\n");
            Write("Text/Chain.smx", "Text\\ROT13.valsafen\nCode\\Upper.scs");
            Write("Echo.scs", "class E { static void Main() { int c; while ((c = System.Console.Read()) >= 0) System.Console.Write((char)c); } }");

            // The .swb snippet's source comes from a server on this machine.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            // Binding to port 0 lets the system choose a free port; its number is read back, the
            // socket closed, and the number used for the HttpListener prefix.
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread does not keep the test process alive; GetContext throws once
            // Dispose stops the listener, and the empty catch ends the loop.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        var code = System.Text.Encoding.UTF8.GetBytes("class W { static void Main() { System.Console.Write(\"[\" + System.Console.In.ReadToEnd() + \"]\"); } }");
                        context.Response.OutputStream.Write(code, 0, code.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            Write("Code/Web.swb", "http://127.0.0.1:" + port + "/web.cs\n");
            formMain.MyValsafenPath = new DirectoryInfo(Folder);
        }

        public string Write(string name, string text)
        {
            var path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            listener.Stop();
        }

        /// <summary>
        /// Walks up the base types until one declares the field, since GetField with these flags
        /// does not return private fields of base classes; a missing field ends in a
        /// NullReferenceException.
        /// </summary>
        public static T Get<T>(object o, string field)
        {
            var type = o.GetType();
            while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// A Type calls its static method with no target; any other object calls its own method;
        /// public and non-public are both searched.
        /// </summary>
        public static object Call(object o, string method, params object[] args)
        {
            var type = o as Type ?? o.GetType();
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance).Invoke(o is Type ? null : o, args);
        }

        // The menu item reached by the texts of its path.
        public static ToolStripMenuItem Item(ToolStripMenuItem menu, params string[] path)
        {
            // Each step takes the first sub-item with that text, skipping separators; First throws
            // if none matches.
            foreach (var text in path)
                menu = menu.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == text);
            return menu;
        }

        // Runs act from the UI loop once a shown form passes the test, as when a modal dialog is up.
        public static void When(Func<Form, bool> test, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing every 200 ms while a
            // modal dialog's loop pumps messages.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && test(f));
                if (form == null)
                    return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        // Answers the file dialog with the given file.
        public static void Choose(FileDialog dialog, string file)
        {
            // Reaches the dialog's inner form and controls through private fields of the
            // FileDialog class in use.
            When(f => f == Get<Form>(dialog, "form"), f =>
            {
                Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        // Closes the message box that comes up and hands back its text.
        public static Func<string> MessageBoxText()
        {
            string text = null;
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                // The returned function gives null until the message box has appeared and been
                // closed.
                text = Get<string>(f, "msgbox_text");
                f.Close();
            });
            return () => text;
        }

        // Types text into the formScreenInput that comes up and presses OK.
        public static void Type(string text)
        {
            When(f => f is formScreenInput, f =>
            {
                Get<TextBox>(f, "txtInput").Text = text;
                // Setting DialogResult closes the modal form, so ShowDialog returns OK with the
                // typed text.
                f.DialogResult = DialogResult.OK;
            });
        }
    }
}
