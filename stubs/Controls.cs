// Stand-ins for the controls of LotusAPI (FormObjectProperty) and Solvator.Controls (FlatButton),
// which no registry serves, written from their callers in LanveVan.
using System.Drawing;
using System.Windows.Forms;

namespace LotusAPI.Controls
{
    // A modal dialog that edits an object in a PropertyGrid; ShowDialog() returns OK or Cancel.
    public class FormObjectProperty : Form
    {
        public FormObjectProperty(object obj, string title)
        {
            Text = title;
            Size = new Size(420, 320);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = obj });
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}

namespace Solvator.Controls
{
    public class FlatButton : Button
    {
        public object Theme { get; set; }
    }
}
