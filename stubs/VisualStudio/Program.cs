// An example that plays Visual Studio's part for the add-in VALSAFEN.VSA through the stand-in Host:
//   VisualStudio.exe FOLDER [CATEGORY/SNIPPET] < selection
// It loads the add-in on the snippet folder, prints the menu that the add-in built, runs the named
// snippet on the selection read from standard input, and unloads the add-in.
using System;
using System.IO;
using System.Linq;
using EnvDTE;
using Extensibility;
using VALSAFEN.VSA;

namespace VisualStudio
{
    class Program
    {
        static void Main(string[] args)
        {
            var host = new Host(typeof(Connect).FullName);
            var addin = new Connect();
            Connect.MyValsafenPath = new DirectoryInfo(args[0]);
            Array custom = new object[0];
            addin.OnConnection(host.Application, ext_ConnectMode.ext_cm_Startup, host.AddIn, ref custom);
            Print(host.Bar("Code Window"), "");

            if (args.Length > 1)
            {
                host.Selection = Console.In.ReadToEnd();
                var path = args[1].Split('/');
                var category = host.Bar("Code Window").Controls.Select(c => c.Popup).Single(b => b.Name == "Snippets on Steroids").Controls.Single(c => c.Caption == path[0]);
                var command = category.Popup.Controls.Single(c => c.Caption == path[1]).Command.Name;
                var status = vsCommandStatus.vsCommandStatusUnsupported;
                object text = null, varIn = null, varOut = null;
                var handled = false;
                addin.QueryStatus(command, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
                Console.WriteLine("QueryStatus: " + string.Join(", ", Enum.GetValues(typeof(vsCommandStatus)).Cast<vsCommandStatus>().Where(flag => flag != 0 && status.HasFlag(flag))));
                addin.Exec(command, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
                Console.WriteLine("Selection after Exec: " + host.Selection);
            }

            addin.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            Console.WriteLine("After OnDisconnection: {0} commands, bars {1}", host.Commands.Count, string.Join(", ", host.Bars.Select(b => b.Name)));
        }

        static void Print(HostBar bar, string indent)
        {
            Console.WriteLine(indent + bar.Name);
            foreach (var control in bar.Controls)
            {
                if (control.Popup != null)
                    Print(control.Popup, indent + "  ");
                else
                    Console.WriteLine(indent + "  " + control.Caption);
            }
        }
    }
}
