namespace LanveVan
{
    partial class FormJsonEditor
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormJsonEditor));
            this.tree = new System.Windows.Forms.TreeView();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.addBoolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addIntToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFloatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addStringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addArrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.duplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.icons = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.pgrid = new System.Windows.Forms.PropertyGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flatButton3 = new Solvator.Controls.FlatButton();
            this.flatButton2 = new Solvator.Controls.FlatButton();
            this.flatButton1 = new Solvator.Controls.FlatButton();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            this.ctxMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.AllowDrop = true;
            this.tree.BackColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree.ContextMenuStrip = this.ctxMenu;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Font = new System.Drawing.Font("Consolas", 11F);
            this.tree.ForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.tree.FullRowSelect = true;
            this.tree.ImageIndex = 0;
            this.tree.ImageList = this.icons;
            this.tree.LineColor = System.Drawing.Color.FromArgb(129, 148, 150);
            this.tree.Location = new System.Drawing.Point(0, 25);
            this.tree.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tree.Name = "tree";
            this.tree.SelectedImageIndex = 0;
            this.tree.ShowNodeToolTips = true;
            this.tree.Size = new System.Drawing.Size(476, 869);
            this.tree.TabIndex = 1;
            this.tree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_BeforeLabelEdit);
            this.tree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_AfterLabelEdit);
            this.tree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeCollapse);
            this.tree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeExpand);
            this.tree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseClick);
            this.tree.DragDrop += new System.Windows.Forms.DragEventHandler(this.tree_DragDrop);
            this.tree.DragEnter += new System.Windows.Forms.DragEventHandler(this.tree_DragEnter);
            this.tree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tree_KeyDown);
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandAllToolStripMenuItem,
            this.colapseAllToolStripMenuItem,
            this.toolStripSeparator3,
            this.addBoolToolStripMenuItem,
            this.addIntToolStripMenuItem,
            this.addFloatToolStripMenuItem,
            this.addStringToolStripMenuItem,
            this.addArrayToolStripMenuItem,
            this.addObjectToolStripMenuItem,
            this.toolStripSeparator2,
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator4,
            this.duplicateToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator1,
            this.removeToolStripMenuItem,
            this.clearAllToolStripMenuItem});
            this.ctxMenu.Name = "contextMenuStrip1";
            this.ctxMenu.Size = new System.Drawing.Size(183, 358);
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            this.expandAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.expandAllToolStripMenuItem.Text = "Expand all";
            this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.expandAllToolStripMenuItem_Click);
            // 
            // colapseAllToolStripMenuItem
            // 
            this.colapseAllToolStripMenuItem.Name = "colapseAllToolStripMenuItem";
            this.colapseAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.colapseAllToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.colapseAllToolStripMenuItem.Text = "Colapse all";
            this.colapseAllToolStripMenuItem.Click += new System.EventHandler(this.colapseAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(179, 6);
            // 
            // addBoolToolStripMenuItem
            // 
            this.addBoolToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addBoolToolStripMenuItem.Image")));
            this.addBoolToolStripMenuItem.Name = "addBoolToolStripMenuItem";
            this.addBoolToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.addBoolToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addBoolToolStripMenuItem.Text = "Add bool...";
            this.addBoolToolStripMenuItem.Click += new System.EventHandler(this.addBoolToolStripMenuItem_Click);
            // 
            // addIntToolStripMenuItem
            // 
            this.addIntToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addIntToolStripMenuItem.Image")));
            this.addIntToolStripMenuItem.Name = "addIntToolStripMenuItem";
            this.addIntToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.addIntToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addIntToolStripMenuItem.Text = "Add int...";
            this.addIntToolStripMenuItem.Click += new System.EventHandler(this.addIntToolStripMenuItem_Click);
            // 
            // addFloatToolStripMenuItem
            // 
            this.addFloatToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addFloatToolStripMenuItem.Image")));
            this.addFloatToolStripMenuItem.Name = "addFloatToolStripMenuItem";
            this.addFloatToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.addFloatToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addFloatToolStripMenuItem.Text = "Add float...";
            this.addFloatToolStripMenuItem.Click += new System.EventHandler(this.addFloatToolStripMenuItem_Click);
            // 
            // addStringToolStripMenuItem
            // 
            this.addStringToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addStringToolStripMenuItem.Image")));
            this.addStringToolStripMenuItem.Name = "addStringToolStripMenuItem";
            this.addStringToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.addStringToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addStringToolStripMenuItem.Text = "Add string...";
            this.addStringToolStripMenuItem.Click += new System.EventHandler(this.addStringToolStripMenuItem_Click);
            // 
            // addArrayToolStripMenuItem
            // 
            this.addArrayToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addArrayToolStripMenuItem.Image")));
            this.addArrayToolStripMenuItem.Name = "addArrayToolStripMenuItem";
            this.addArrayToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.addArrayToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addArrayToolStripMenuItem.Text = "Add array...";
            this.addArrayToolStripMenuItem.Click += new System.EventHandler(this.addArrayToolStripMenuItem_Click);
            // 
            // addObjectToolStripMenuItem
            // 
            this.addObjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addObjectToolStripMenuItem.Image")));
            this.addObjectToolStripMenuItem.Name = "addObjectToolStripMenuItem";
            this.addObjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.addObjectToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addObjectToolStripMenuItem.Text = "Add object...";
            this.addObjectToolStripMenuItem.Click += new System.EventHandler(this.addObjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(179, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Visible = false;
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(179, 6);
            // 
            // duplicateToolStripMenuItem
            // 
            this.duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
            this.duplicateToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.duplicateToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.duplicateToolStripMenuItem.Text = "Duplicate";
            this.duplicateToolStripMenuItem.Click += new System.EventHandler(this.duplicateToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Image = global::LanveVan.Properties.Resources.cancel_16;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Image = global::LanveVan.Properties.Resources.clear_16;
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.clearAllToolStripMenuItem.Text = "Clear all";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // icons
            // 
            this.icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons.ImageStream")));
            this.icons.TransparentColor = System.Drawing.Color.Transparent;
            this.icons.Images.SetKeyName(0, "object_16.png");
            this.icons.Images.SetKeyName(1, "list_16.png");
            this.icons.Images.SetKeyName(2, "bool_16.png");
            this.icons.Images.SetKeyName(3, "int_16.png");
            this.icons.Images.SetKeyName(4, "float_16.png");
            this.icons.Images.SetKeyName(5, "text_16.png");
            this.icons.Images.SetKeyName(6, "null_16.png");
            this.icons.Images.SetKeyName(7, "obj_arr_16.png");
            this.icons.Images.SetKeyName(8, "list_arr_16.png");
            this.icons.Images.SetKeyName(9, "bool_arr_16.png");
            this.icons.Images.SetKeyName(10, "int_arr_16.png");
            this.icons.Images.SetKeyName(11, "float_arr_16.png");
            this.icons.Images.SetKeyName(12, "text_arr_16.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(5, 32);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tree);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pgrid);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Size = new System.Drawing.Size(1254, 894);
            this.splitContainer1.SplitterDistance = 476;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(476, 25);
            this.label1.TabIndex = 2;
            this.label1.Text = "Structure";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pgrid
            // 
            this.pgrid.BackColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.pgrid.CategoryForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid.CommandsActiveLinkColor = System.Drawing.Color.FromArgb(229, 59, 39);
            this.pgrid.CommandsBackColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.pgrid.CommandsDisabledLinkColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.pgrid.CommandsForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid.CommandsLinkColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgrid.Font = new System.Drawing.Font("Consolas", 11F);
            this.pgrid.HelpBackColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.pgrid.HelpForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid.HelpVisible = false;
            this.pgrid.LineColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.pgrid.Location = new System.Drawing.Point(0, 25);
            this.pgrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pgrid.Name = "pgrid";
            this.pgrid.Size = new System.Drawing.Size(772, 869);
            this.pgrid.TabIndex = 3;
            this.pgrid.ViewBackColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.pgrid.ViewForeColor = System.Drawing.Color.FromArgb(0, 54, 66);
            this.pgrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgrid_PropertyValueChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(772, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "Properties";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 54, 66);
            this.panel1.Controls.Add(this.flatButton3);
            this.panel1.Controls.Add(this.flatButton2);
            this.panel1.Controls.Add(this.flatButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1254, 32);
            this.panel1.TabIndex = 3;
            // 
            // flatButton3
            // 
            this.flatButton3.BackColor = System.Drawing.Color.Transparent;
            this.flatButton3.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatButton3.FlatAppearance.BorderSize = 0;
            this.flatButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 77, 88);
            this.flatButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatButton3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatButton3.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatButton3.Image = global::LanveVan.Properties.Resources.save_24;
            this.flatButton3.Location = new System.Drawing.Point(64, 0);
            this.flatButton3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.flatButton3.Name = "flatButton3";
            this.flatButton3.Size = new System.Drawing.Size(32, 32);
            this.flatButton3.TabIndex = 2;
            this.flatButton3.Theme = null;
            this.flatButton3.UseVisualStyleBackColor = false;
            this.flatButton3.Click += new System.EventHandler(this.flatButton3_Click);
            // 
            // flatButton2
            // 
            this.flatButton2.BackColor = System.Drawing.Color.Transparent;
            this.flatButton2.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatButton2.FlatAppearance.BorderSize = 0;
            this.flatButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 77, 88);
            this.flatButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatButton2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatButton2.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatButton2.Image = global::LanveVan.Properties.Resources.save_24;
            this.flatButton2.Location = new System.Drawing.Point(32, 0);
            this.flatButton2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.flatButton2.Name = "flatButton2";
            this.flatButton2.Size = new System.Drawing.Size(32, 32);
            this.flatButton2.TabIndex = 1;
            this.flatButton2.Theme = null;
            this.flatButton2.UseVisualStyleBackColor = false;
            this.flatButton2.Click += new System.EventHandler(this.tsb_SaveFile_Click);
            // 
            // flatButton1
            // 
            this.flatButton1.BackColor = System.Drawing.Color.Transparent;
            this.flatButton1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatButton1.FlatAppearance.BorderSize = 0;
            this.flatButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 77, 88);
            this.flatButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatButton1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatButton1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatButton1.Image = global::LanveVan.Properties.Resources.folder_24;
            this.flatButton1.Location = new System.Drawing.Point(0, 0);
            this.flatButton1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.flatButton1.Name = "flatButton1";
            this.flatButton1.Size = new System.Drawing.Size(32, 32);
            this.flatButton1.TabIndex = 0;
            this.flatButton1.Theme = null;
            this.flatButton1.UseVisualStyleBackColor = false;
            this.flatButton1.Click += new System.EventHandler(this.tsb_OpenFile_Click);
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.Filter = "*.json";
            this.fileSystemWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.fileSystemWatcher.SynchronizingObject = this;
            this.fileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Changed);
            // 
            // FormJsonEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0, 54, 66);
            this.ClientSize = new System.Drawing.Size(1264, 931);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormJsonEditor";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.Text = "Json Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormJsonEditor_FormClosing);
            this.Load += new System.EventHandler(this.FormJsonEditor_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormJsonEditor_KeyDown);
            this.ctxMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView tree;
        private System.Windows.Forms.ImageList icons;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem addBoolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addIntToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFloatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addStringToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addArrayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addObjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colapseAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PropertyGrid pgrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private Solvator.Controls.FlatButton flatButton2;
        private Solvator.Controls.FlatButton flatButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.IO.FileSystemWatcher fileSystemWatcher;
        private Solvator.Controls.FlatButton flatButton3;
    }
}
