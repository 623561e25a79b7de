using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanveVan.Tests
{
    // Drives a FormJsonEditor as Program creates it: its handlers are private, so they are reached by reflection.
    class Editor : IDisposable
    {
        public const string Sample = @"{ ""name"": ""LanveVan"", ""count"": 3, ""ratio"": 1.0, ""on"": true, ""none"": null,
  ""sizes"": [1, 2], ""tags"": [""a""], ""nested"": { ""x"": 1.5, ""list"": [{ ""k"": false }] } }";

        /// <summary>
        /// Sample as Dump shows it. 1.0 shows as 1, and bools show as True or False.
        /// </summary>
        public const string SampleTree = "ROOT: (8 entries) #0\n name: LanveVan #5\n count: 3 #3\n ratio: 1 #4\n on: True #2\n none: null #6\n"
            + " sizes: (2 entries) #10\n  [0]: 1 #3\n  [1]: 2 #3\n tags: (1 entries) #12\n  [0]: a #5\n"
            + " nested: (2 entries) #0\n  x: 1.5 #4\n  list: (1 entries) #7\n   [0]: (1 entries) #0\n    k: False #2";

        public readonly FormJsonEditor Form = new FormJsonEditor();
        /// <summary>
        /// A fresh folder for each Editor keeps tests from sharing files. Dispose deletes it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "LanveVan.Tests", Guid.NewGuid().ToString("N"));

        // Closes a dialog that no test answers, so that a broken job fails instead of waiting for ever.
        readonly System.Windows.Forms.Timer _guard = new System.Windows.Forms.Timer { Interval = 5000 };
        readonly List<string> _unanswered = new List<string>();

        public Editor()
        {
            Directory.CreateDirectory(Folder);
            // Mono's file dialogs start in ~/Desktop when the folder they remember is gone, and refuse a typed path
            // while it is missing; the dialog opened in a timer's tick would then wait for ever (see README, Start).
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            Form.Show();
            // A dialog is closed only when it was visible at two ticks in a row, so it has been
            // open for 5 to 10 seconds. The Answer timers, at 50 ms, close theirs well before
            // that.
            var seen = new Form[0];
            _guard.Tick += (s, e) =>
            {
                // The editor's own form is never closed here.
                var open = Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToArray();
                foreach (var dialog in open.Intersect(seen).ToArray())
                {
                    _unanswered.Add(dialog.Text);
                    dialog.Close();
                }
                seen = open;
            };
            _guard.Start();
        }

        public string File(string name, string content = null)
        {
            string path = Path.Combine(Folder, name);
            // Without content only the path is given, for a file that a dialog will create or that
            // need not exist.
            if (content != null)
                System.IO.File.WriteAllText(path, content);
            return path;
        }

        public string OpenSample()
        {
            string path = File("sample.json", Sample);
            Form.LoadFile(path);
            return path;
        }

        // Saves the tree to its file and reads back what was written, without white space.
        public string Saved()
        {
            // Saved relies on the title being the path of the file after Save.
            Form.Save();
            // This removes spaces inside strings as well, so it fits only values that have none.
            return Regex.Replace(System.IO.File.ReadAllText(Form.Text), @"\s", "");
        }

        public object Field(string name) =>
            typeof(FormJsonEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

        /// <summary>
        /// The first method with that name and number of arguments is taken, whatever their types.
        /// </summary>
        public object Call(string method, params object[] args) =>
            typeof(FormJsonEditor).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Form, args);

        public void Click(string handler) => Call(handler, Form, EventArgs.Empty);

        public void Key(Keys keys) => Call("FormJsonEditor_KeyDown", Form, new KeyEventArgs(keys));

        public void TreeKey(Keys keys) => Call("tree_KeyDown", Tree, new KeyEventArgs(keys));

        // The properties that the property grid shows for the selected item.
        public string Shown()
        {
            object item = ((PropertyGrid)Field("pgrid")).SelectedObject;
            return string.Join(" ", TypeDescriptor.GetProperties(item, new Attribute[] { BrowsableAttribute.Yes })
                .Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n));
        }

        // The add items that the context menu offers, and Paste when it does.
        public string Offered() => string.Join(" ", new[] { "Bool", "Int", "Float", "String", "Array", "Object" }
            .Where(t => ((ToolStripItem)Field($"add{t}ToolStripMenuItem")).Available)
            .Concat(((ToolStripItem)Field("pasteToolStripMenuItem")).Available ? new[] { "Paste" } : new string[0]));

        public TreeView Tree => (TreeView)Field("tree");

        /// <summary>
        /// This raises the form's right-click handler rather than setting SelectedNode, so whatever
        /// the form does for a user's click runs too.
        /// </summary>
        public void Select(TreeNode node) =>
            Call("tree_NodeMouseClick", Tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));

        // Sets a property of the item as the property grid does, then raises the grid's change event.
        public void Edit(TreeNode node, string property, object value)
        {
            Select(node);
            // TypeDescriptor is the way the grid sets a value. Setting it does not raise the
            // grid's change event, so that event is called next.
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
            // DoEvents lets the WinForms timers of Answer and of the guard run while the test
            // waits. The 20 ms sleep keeps the loop from spinning.
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until && !(done?.Invoke() ?? false))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            _guard.Dispose();
            Form.Dispose();
            Directory.Delete(Folder, true);
            // This asserts last, so the form and the folder are gone even when a dialog went
            // unanswered.
            Assert.Empty(_unanswered);
        }
    }

    // Answers the modal dialog with the given title, from a WinForms timer that runs in the dialog's own loop.
    class Answer : IDisposable
    {
        readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        public string Message { get; private set; }
        public int Count { get; private set; }

        public Answer(Func<Form, bool> match, Action<Form> act)
        {
            _timer.Tick += (s, e) =>
            {
                // The newest visible form that matches is taken.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (dialog == null)
                    return;
                Count++;
                // Mono's message box draws its text, which it keeps in the field msgbox_text.
                Message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) as string;
                // This runs on every tick while the dialog stays visible, and Count grows each
                // time.
                act(dialog);
            };
            _timer.Start();
        }

        public Answer(string title, string button) : this(f => f.Text == title, dialog => Press(dialog, button)) { }

        public static void Press(Form dialog, string button) =>
            All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();

        // Types the path into a file dialog and confirms it.
        public static Answer File(string title, string path) => new Answer(f => f.Text == title, dialog =>
        {
            // The path field is the dialog's editable combo box. The button is Open for an
            // "Open..." title and Save otherwise.
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Press(dialog, title.StartsWith("Open") ? "Open" : "Save");
        });

        // Sets the new item's properties in FormObjectProperty, as the user does in its grid, then presses the button.
        public static Answer Item(string button, params (string Property, object Value)[] values) =>
            new Answer(f => f is LotusAPI.Controls.FormObjectProperty, dialog =>
            {
                // The dialog must hold exactly one PropertyGrid.
                object item = All(dialog).OfType<PropertyGrid>().Single().SelectedObject;
                foreach (var value in values)
                    TypeDescriptor.GetProperties(item)[value.Property].SetValue(item, value.Value);
                Press(dialog, button);
            });

        static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
