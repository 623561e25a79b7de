using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanveVan.Tests
{
    // Drives a FormJsonEditor as Program creates it: its handlers are private, so they are reached by reflection.
    class Editor : IDisposable
    {
        public readonly FormJsonEditor Form = new FormJsonEditor();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "LanveVan.Tests", Guid.NewGuid().ToString("N"));

        public Editor()
        {
            Directory.CreateDirectory(Folder);
            Form.Show();
        }

        public string File(string name, string content = null)
        {
            string path = Path.Combine(Folder, name);
            if (content != null)
                System.IO.File.WriteAllText(path, content);
            return path;
        }

        public object Field(string name) =>
            typeof(FormJsonEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

        public object Call(string method, params object[] args) =>
            typeof(FormJsonEditor).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Form, args);

        public void Click(string handler) => Call(handler, Form, EventArgs.Empty);

        public void Key(Keys keys) => Call("FormJsonEditor_KeyDown", Form, new KeyEventArgs(keys));

        public TreeView Tree => (TreeView)Field("tree");

        public void Select(TreeNode node) =>
            Call("tree_NodeMouseClick", Tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));

        // Sets a property of the item as the property grid does, then raises the grid's change event.
        public void Edit(TreeNode node, string property, object value)
        {
            Select(node);
            TypeDescriptor.GetProperties(node.Tag)[property].SetValue(node.Tag, value);
            Call("pgrid_PropertyValueChanged", Field("pgrid"), null);
        }

        public TreeNode Root => Tree.Nodes[0];

        // Every node as the tree shows it, "text #image", indented by depth.
        public string Dump() => string.Join("\n", Nodes(Tree.Nodes).Select(n => $"{new string(' ', n.Level)}{n.Text} #{n.ImageIndex}"));

        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        // Runs the events that come, for the given time or until done.
        public static void Pump(int milliseconds, Func<bool> done = null)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until && !(done?.Invoke() ?? false))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            Form.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    // Answers the modal dialog with the given title, from a WinForms timer that runs in the dialog's own loop.
    class Answer : IDisposable
    {
        readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        public string Message { get; private set; }
        public int Count { get; private set; }

        public Answer(string title, Action<Form> act)
        {
            _timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
                if (dialog == null)
                    return;
                Count++;
                // Mono's message box draws its text, which it keeps in the field msgbox_text.
                Message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) as string;
                act(dialog);
            };
            _timer.Start();
        }

        public Answer(string title, string button) : this(title, dialog => Press(dialog, button)) { }

        public static void Press(Form dialog, string button) =>
            All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();

        // Types the path into a file dialog and confirms it.
        public static Answer File(string title, string path) => new Answer(title, dialog =>
        {
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Press(dialog, title.StartsWith("Open") ? "Open" : "Save");
        });

        static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
