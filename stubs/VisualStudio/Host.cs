// Stand-in for Visual Studio (not rebuilt): its application object (DTE2) with the add-in, the
// commands and command bars that the add-in makes, and the active document's selection. It keeps
// what the add-in makes, as Visual Studio does, so that Item, FindControl and the bars' indexer
// find it; a bar made by AddCommandBar starts not Visible.
using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace VisualStudio
{
    public class Host
    {
        public readonly string ProgID;
        public readonly List<HostCommand> Commands = new List<HostCommand>();
        /// <summary>
        /// Only the "Code Window" bar exists at the start, unlike Visual Studio, which has many
        /// built-in command bars; Bar throws ArgumentException for any other name.
        /// </summary>
        public readonly List<HostBar> Bars = new List<HostBar> { new HostBar("Code Window", null) };
        public readonly object Application, AddIn;

        // The active document's selected text; null when no document is open.
        public string Selection;

        public Host(string progID)
        {
            ProgID = progID;
            AddIn = StandIn.Make(typeof(AddIn), this, (member, args) => member == "get_ProgID" ? ProgID : throw StandIn.Unknown(member));
            var commands = StandIn.Make(typeof(Commands2), this, AnswerCommands);
            var bars = StandIn.Make(typeof(_CommandBars), this, (member, args) => member == "get_Item" ? Bar((string)args[0]).Proxy : throw StandIn.Unknown(member));
            var selection = StandIn.Make(typeof(TextSelection), this, (member, args) =>
            {
                switch (member)
                {
                    case "get_Text": return Selection;
                    case "set_Text": Selection = (string)args[0]; return null;
                    case "get_IsEmpty": return string.IsNullOrEmpty(Selection);
                }
                throw StandIn.Unknown(member);
            });
            var document = StandIn.Make(typeof(Document), this, (member, args) => member == "get_Selection" ? selection : throw StandIn.Unknown(member));
            Application = StandIn.Make(typeof(DTE2), this, (member, args) =>
            {
                switch (member)
                {
                    case "get_Name": return "Microsoft Visual Studio";
                    case "get_Commands": return commands;
                    case "get_CommandBars": return bars;
                    case "get_ActiveDocument": return Selection == null ? null : document;
                }
                throw StandIn.Unknown(member);
            });
        }

        public HostBar Bar(string name)
        {
            var bar = Bars.FirstOrDefault(b => b.Name == name);
            if (bar == null)
                throw new ArgumentException("No command bar " + name);
            return bar;
        }

        object AnswerCommands(string member, object[] args)
        {
            switch (member)
            {
                case "Item":
                    var found = Commands.FirstOrDefault(c => c.Name == (string)args[0]);
                    if (found == null)
                        throw new ArgumentException("No command " + args[0]);
                    return found.Proxy;
                case "AddNamedCommand":
                case "AddNamedCommand2":
                    // Only the name and button text are used; the tooltip, bitmap, status and
                    // other arguments of Visual Studio's AddNamedCommand2 are ignored.
                    var name = ProgID + "." + args[1];
                    if (Commands.Any(c => c.Name == name))
                        throw new ArgumentException("Command " + name + " exists");
                    var command = new HostCommand(this, name, (string)args[2]);
                    Commands.Add(command);
                    return command.Proxy;
                case "AddCommandBar":
                    var parent = StandIn.ModelOf<HostBar>(args[2]);
                    var bar = new HostBar((string)args[0], parent);
                    parent.Add(new HostControl(null, bar), (int)args[3]);
                    Bars.Add(bar);
                    return bar.Proxy;
                case "RemoveCommandBar":
                    var removed = StandIn.ModelOf<HostBar>(args[0]);
                    removed.Parent.Controls.RemoveAll(c => c.Popup == removed);
                    Bars.RemoveAll(b => b.Within(removed));
                    return null;
                case "GetEnumerator":
                    return Commands.Select(c => c.Proxy).ToList().GetEnumerator();
            }
            throw StandIn.Unknown(member);
        }
    }

    public class HostCommand
    {
        public readonly string Name, Text;
        public readonly object Proxy;

        public HostCommand(Host host, string name, string text)
        {
            Name = name;
            Text = text;
            Proxy = StandIn.Make(typeof(Command), this, (member, args) =>
            {
                switch (member)
                {
                    case "get_Name": return Name;
                    case "AddControl":
                        var control = new HostControl(this, null);
                        StandIn.ModelOf<HostBar>(args[0]).Add(control, (int)args[1]);
                        return control.Proxy;
                    case "Delete":
                        host.Commands.Remove(this);
                        host.Bars.ForEach(b => b.Controls.RemoveAll(c => c.Command == this));
                        return null;
                }
                throw StandIn.Unknown(member);
            });
        }
    }

    public class HostBar
    {
        public string Name;
        public bool Visible;
        public readonly HostBar Parent;
        public readonly List<HostControl> Controls = new List<HostControl>();
        public readonly object Proxy;

        public HostBar(string name, HostBar parent)
        {
            Name = name;
            Parent = parent;
            // Controls answers only Count, unlike Visual Studio's CommandBarControls, which can
            // also be indexed and enumerated.
            var controls = StandIn.Make(typeof(CommandBarControls), this, (member, args) => member == "get_Count" ? (object)Controls.Count : throw StandIn.Unknown(member));
            Proxy = StandIn.Make(typeof(CommandBar), this, (member, args) =>
            {
                switch (member)
                {
                    case "get_Name": return Name;
                    case "set_Name": Name = (string)args[0]; return null;
                    case "get_Visible": return Visible;
                    case "get_Controls": return controls;
                    // Only Tag and Recursive are matched; the Type, Id and Visible arguments that
                    // Office's CommandBar.FindControl also uses are ignored.
                    case "FindControl": return Find((string)args[2], Equals(args[4], true))?.Proxy;
                }
                throw StandIn.Unknown(member);
            });
        }

        // Puts a control at a position counted from 1.
        public void Add(HostControl control, int position)
        {
            Controls.Insert(Math.Max(0, Math.Min(position - 1, Controls.Count)), control);
        }

        public HostControl Find(string tag, bool recursive)
        {
            return Controls.FirstOrDefault(c => c.Tag == tag)
                ?? (recursive ? Controls.Where(c => c.Popup != null).Select(c => c.Popup.Find(tag, true)).FirstOrDefault(c => c != null) : null);
        }

        public bool Within(HostBar bar)
        {
            return this == bar || (Parent != null && Parent.Within(bar));
        }
    }

    // A control of a bar: a command's button or a sub-menu (Popup).
    public class HostControl
    {
        public readonly HostCommand Command;
        public readonly HostBar Popup;
        public string Tag;
        public readonly object Proxy;

        public HostControl(HostCommand command, HostBar popup)
        {
            Command = command;
            Popup = popup;
            Proxy = StandIn.Make(typeof(CommandBarControl), this, (member, args) =>
            {
                switch (member)
                {
                    case "get_Tag": return Tag;
                    case "set_Tag": Tag = (string)args[0]; return null;
                }
                throw StandIn.Unknown(member);
            });
        }

        public string Caption
        {
            get { return Popup != null ? Popup.Name : Command.Text; }
        }
    }
}
