/*
 * Edits a JSON document as a WinForms TreeView with one node per value, where each node's Tag
 * holds an ItemInfo with the value's kind, name and scalar value, or null for a JSON null.
 * ParseJson builds the tree from a LotusAPI Json value, and JsonParse walks it back into Json for
 * saving, duplicating and copying, so the tree is the working copy of the document. Clicking a
 * node makes it the target of the context menu and shows its ItemInfo in the property grid. Adds,
 * removals, pastes and grid edits refresh the affected nodes through UpdateTreeNode and then call
 * MarkModified. A FileSystemWatcher on the file's folder offers to reload when the open file
 * changes on disk, and it is paused around this form's own loads and saves.
 */
using LotusAPI;
using LotusAPI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace LanveVan
{
    public partial class FormJsonEditor: Form
    {
        /// <summary>
        /// Node that the menu commands act on. It is set only by a mouse click on a node and
        /// cleared after that node is removed, so moving the selection with the keyboard does not
        /// change it.
        /// </summary>
        TreeNode _crrNode = null;
        /// <summary>
        /// Full path of the open file, or "" while the document has never been loaded or saved.
        /// Save uses "" to fall back to SaveAs, and the watcher handler compares it with the path
        /// of each changed file.
        /// </summary>
        string _path = "";
        /// <summary>
        /// Set by MarkModified and cleared only after a successful write, so FormClosing can tell
        /// whether unsaved edits remain.
        /// </summary>
        bool _modifed = false;

        /// <summary>
        /// Text colors that UpdateTreeNode gives each kind of node; NullColor is applied by
        /// ParseJson to JSON null nodes, which have no ItemInfo.
        /// </summary>
        static Color StructuredColor = Color.FromArgb(0, 33, 44);
        static Color BoolColor = Color.FromArgb(211, 78, 1);
        static Color IntColor = Color.FromArgb(0, 33, 44);
        static Color FloatColor = Color.FromArgb(102, 117, 197);
        static Color StringColor = Color.FromArgb(0, 142, 212);
        static Color NullColor = Color.FromArgb(145, 161, 161);

        /// <summary>
        /// Editable model of one tree node, and also the object shown in the property grid. A
        /// container's children are not held here but live in the child nodes of the TreeNode that
        /// carries this item.
        /// </summary>
        internal class ItemInfo
        {
            /// <summary>
            /// Hides or shows a property in the property grid by writing the private flag inside
            /// its BrowsableAttribute through reflection. The descriptor is fetched for the type,
            /// not the instance, so the flag applies to every ItemInfo until it is set again.
            /// </summary>
            private void SetBrowsable(string property, bool browsable)
            {
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(GetType())[property];
                BrowsableAttribute attribute = descriptor.Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
                // Tries the two private field names a BrowsableAttribute may use to store its
                // flag. If neither exists, browsableField is null and the SetValue below throws.
                FieldInfo browsableField = attribute.GetType().GetField("browsable",
                            BindingFlags.Instance | BindingFlags.NonPublic)
                    ?? attribute.GetType().GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                browsableField.SetValue(attribute, browsable);
            }

            /// <summary>
            /// Leaves only the value property that matches Type visible. Because the flags are
            /// shared by the whole type, this must run right before an item is handed to a grid or
            /// dialog.
            /// </summary>
            public void UpdateBrowsability()
            {
                SetBrowsable("IntValue", Type == ItemType.Int);
                SetBrowsable("BoolValue", Type == ItemType.Bool);
                SetBrowsable("StringValue", Type == ItemType.String);
                SetBrowsable("FloatValue", Type == ItemType.Float);
                // Array elements are named "[0]", "[1]" and so on, so the name is hidden for them
                // and for unnamed items; keys of object members stay editable.
                SetBrowsable("Name", Name != "" && Name[0] != '[');

            }

            /// <summary>
            /// Shown but read-only: the kind of an item cannot be changed from the grid.
            /// </summary>
            [Browsable(true), ReadOnly(true), Category("Info"), RefreshProperties(RefreshProperties.All)]
            public ItemType Type { get; set; } = ItemType.Object;

            [Browsable(true), Category("Info")]
            public string Name { get; set; } = "";

            /// <summary>
            /// Boxed long, bool, double or string for scalars, or an empty collection for
            /// containers; the typed getters unbox it.
            /// </summary>
            object _value = null;


            [Browsable(true), Category("Value"), RefreshProperties(RefreshProperties.All)]
            public long IntValue
            {
                get
                {
                    try
                    {
                        // A null _value gives a boxed int 0, which cannot be unboxed as long; the
                        // cast throws and the catch returns 0. A value of another kind, such as a
                        // boxed double 1.5, also lands in the catch and reads as 0.
                        return (long)(_value ?? 0);
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                }

                set
                {
                    _value = value;
                }
            }

            [Browsable(true), Category("Value"), RefreshProperties(RefreshProperties.All)]
            public bool BoolValue
            {
                get
                {
                    try
                    {
                        return (bool)(_value ?? false);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

                set
                {
                    _value = value;
                }
            }

            [Browsable(true), Category("Value"), RefreshProperties(RefreshProperties.All)]
            public string StringValue
            {
                get
                {
                    try
                    {
                        return (string)(_value ?? "");
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }

                set
                {
                    _value = value;
                }
            }

            [Browsable(true), Category("Value"), RefreshProperties(RefreshProperties.All)]
            public double FloatValue
            {
                get
                {
                    try
                    {
                        // As with IntValue, a null or non-double _value makes the unboxing throw,
                        // and the getter reports 0.0.
                        return (double)(_value ?? 0);
                    }
                    catch (Exception)
                    {
                        return 0.0d;
                    }
                }

                set
                {
                    _value = value;
                }
            }

            /// <summary>
            /// The name is set before the browsability of Name is decided. The passed value must
            /// already be boxed as the exact type of the kind (long for Int, double for Float),
            /// because the casts below unbox and do not convert.
            /// </summary>
            public ItemInfo(string name, ItemType type, object value = null)
            {
                Type = type;
                Name = name;
                SetBrowsable("Name", Name != "" && !Name.StartsWith("["));
                // Stores the value for scalars, or a fresh empty collection for Array and Object;
                // a type not listed leaves _value null.
                switch (type)
                {
                    case ItemType.Bool:
                        _value = (bool)(value ?? false);
                        break;
                    case ItemType.Int:
                        _value = (long)(value ?? 0);
                        break;
                    case ItemType.Float:
                        _value = (double)(value ?? 0);
                        break;
                    case ItemType.String:
                        _value = (string)(value ?? "");
                        break;
                    case ItemType.Array:
                        _value = new List<ItemInfo>();
                        break;
                    case ItemType.Object:
                        _value = new Dictionary<string, ItemInfo>();
                        break;
                }
            }

            /// <summary>
            /// These factories box a correctly typed value, which keeps the constructor's unboxing
            /// casts valid.
            /// </summary>
            public static ItemInfo CreateBoolItem(string name, bool value)
            {
                return new ItemInfo(name, ItemType.Bool, value);
            }

            public static ItemInfo CreateIntItem(string name, long value)
            {
                return new ItemInfo(name, ItemType.Int, value);
            }

            public static ItemInfo CreateFloatItem(string name, double value)
            {
                return new ItemInfo(name, ItemType.Float, value);
            }

            public static ItemInfo CreateStringItem(string name, string value)
            {
                return new ItemInfo(name, ItemType.String, value);
            }

            public static ItemInfo CreateArrayItem(string name)
            {
                return new ItemInfo(name, ItemType.Array);
            }

            public static ItemInfo CreateObjectItem(string name)
            {
                return new ItemInfo(name, ItemType.Object);
            }

            [Browsable(false)]
            public bool IsBool
            {
                get { return Type == ItemType.Bool; }
            }

            [Browsable(false)]
            public bool IsInt
            {
                get { return Type == ItemType.Int; }
            }

            [Browsable(false)]
            public bool IsFloat
            {
                get { return Type == ItemType.Float; }
            }

            [Browsable(false)]
            public bool IsString
            {
                get { return Type == ItemType.String; }
            }

            [Browsable(false)]
            public bool IsArray
            {
                get { return Type == ItemType.Array; }
            }

            [Browsable(false)]
            public bool IsObject
            {
                get { return Type == ItemType.Object; }
            }

            /// <summary>
            /// These element checks are also true for a plain Array, whose element kind is not
            /// fixed yet. That lets an empty array accept any kind of item, while a typed array
            /// accepts only its own kind.
            /// </summary>
            [Browsable(false)]
            public bool IsBoolArray
            {
                get { return IsArray || Type == ItemType.BoolArray; }
            }

            [Browsable(false)]
            public bool IsIntArray
            {
                get { return IsArray || Type == ItemType.IntArray; }
            }

            [Browsable(false)]
            public bool IsFloatArray
            {
                get { return IsArray || Type == ItemType.FloatArray; }
            }

            [Browsable(false)]
            public bool IsStringArray
            {
                get { return IsArray || Type == ItemType.StringArray; }
            }

            [Browsable(false)]
            public bool IsArrayArray
            {
                get { return IsArray || Type == ItemType.ArrayArray; }
            }

            [Browsable(false)]
            public bool IsObjectArray
            {
                get { return IsArray || Type == ItemType.ObjectArray; }
            }

            [Browsable(false)]
            public bool IsAnyArray
            {
                // True for the untyped Array (1) and for every typed array kind, whose values run
                // from 7 to 12.
                get { return IsArray || Type >= ItemType.ObjectArray; }
            }

            /// <summary>
            /// Updates the tree node with the current state of the ItemInfo
            /// </summary>
            public void UpdateTreeNode(TreeNode tree_node)
            {
                string value_string = null;

                switch (Type)
                {
                    case ItemType.Object:
                        // An empty container is displayed as "null"; otherwise the text gives the
                        // child count, e.g. "(3 entries)".
                        value_string = tree_node.Nodes.Count == 0 ? "null" : $"({tree_node.Nodes.Count} entries)";
                        tree_node.ForeColor = StructuredColor;
                        break;
                    case ItemType.Bool:
                        value_string = $"{BoolValue}";
                        tree_node.ForeColor = BoolColor;
                        break;
                    case ItemType.Int:
                        value_string = $"{IntValue}";
                        tree_node.ForeColor = IntColor;
                        break;
                    case ItemType.Float:
                        value_string = $"{FloatValue}";
                        tree_node.ForeColor = FloatColor;
                        break;
                    case ItemType.String:
                        value_string = StringValue;
                        tree_node.ForeColor = StringColor;
                        break;
                    case ItemType.Array:
                    case ItemType.ObjectArray:
                    case ItemType.ArrayArray:
                    case ItemType.BoolArray:
                    case ItemType.IntArray:
                    case ItemType.FloatArray:
                    case ItemType.StringArray:
                        value_string = tree_node.Nodes.Count == 0 ? "null" : $"({tree_node.Nodes.Count} entries)";
                        tree_node.ForeColor = StructuredColor;
                        // An untyped array takes its element kind from its first child the first
                        // time it is refreshed with children. For example, a first child of kind
                        // Int changes Type to IntArray (10), which also changes the icon. The
                        // change is one-way: a typed array that later becomes empty keeps its
                        // type.
                        if (Type == ItemType.Array && tree_node.Nodes.Count > 0)
                        {
                            var item = tree_node.Nodes[0].Tag as ItemInfo;
                            if (item != null)
                            {
                                switch (item.Type)
                                {
                                    case ItemType.Array:
                                        Type = ItemType.ArrayArray;
                                        break;
                                    case ItemType.Object:
                                        Type = ItemType.ObjectArray;
                                        break;
                                    case ItemType.Bool:
                                        Type = ItemType.BoolArray;
                                        break;
                                    case ItemType.Int:
                                        Type = ItemType.IntArray;
                                        break;
                                    case ItemType.Float:
                                        Type = ItemType.FloatArray;
                                        break;
                                    case ItemType.String:
                                        Type = ItemType.StringArray;
                                        break;
                                    // An array whose first element is itself any kind of array
                                    // becomes an array of arrays.
                                    case ItemType.ObjectArray:
                                    case ItemType.ArrayArray:
                                    case ItemType.BoolArray:
                                    case ItemType.IntArray:
                                    case ItemType.FloatArray:
                                    case ItemType.StringArray:
                                        Type = ItemType.ArrayArray;
                                        break;
                                }
                            }
                        }
                        break;
                }

                tree_node.Text = $"{Name}: {value_string}";
                tree_node.Name = Name;
                // Type doubles as the index into the icons image list, which is why the ItemType
                // values equal the IDX_ constants.
                tree_node.ImageIndex = tree_node.SelectedImageIndex = (int)Type;
            }
        }


        /// <summary>
        /// The form starts with a blank document built from a new Json value, so the tree has a
        /// root before any file is opened.
        /// </summary>
        public FormJsonEditor()
        {
            InitializeComponent();
            InitBlankTree();
        }

        void InitBlankTree()
        {
            ParseTree(new Json());
        }

        /// <summary>
        /// Positions of the images in the icons list. IDX_NULL has no ItemType and is used only for
        /// JSON null nodes.
        /// </summary>
        const int IDX_OBJECT = 0;
        const int IDX_ARRAY = 1;
        const int IDX_BOOL = 2;
        const int IDX_INT = 3;
        const int IDX_FLOAT = 4;
        const int IDX_STRING = 5;
        const int IDX_NULL = 6;

        const int IDX_OBJECT_ARRAY = 7;
        const int IDX_ARRAY_ARRAY = 8;
        const int IDX_BOOL_ARRAY = 9;
        const int IDX_INT_ARRAY = 10;
        const int IDX_FLOAT_ARRAY= 11;
        const int IDX_STRING_ARRAY = 12;

        /// <summary>
        /// Each typed array value is its element kind plus 7 (IDX_OBJECT_ARRAY). For example, Bool
        /// (2) + 7 = BoolArray (9) and Array (1) + 7 = ArrayArray (8); AfterAddNewItem relies on
        /// this offset.
        /// </summary>
        internal enum ItemType
        {
            Object = IDX_OBJECT,
            Array = IDX_ARRAY,
            Bool = IDX_BOOL,
            Int = IDX_INT,
            Float = IDX_FLOAT,
            String = IDX_STRING,

            ObjectArray = IDX_OBJECT_ARRAY,
            ArrayArray = IDX_ARRAY_ARRAY,
            BoolArray = IDX_BOOL_ARRAY,
            IntArray = IDX_INT_ARRAY,
            FloatArray = IDX_FLOAT_ARRAY,
            StringArray = IDX_STRING_ARRAY,
        };

        /// <summary>
        /// Recursively turns a Json value into a TreeNode whose Tag is an ItemInfo for the value,
        /// with child nodes for array elements and object members. On any exception it shows the
        /// message with its stack trace and returns null.
        /// </summary>
        TreeNode ParseJson(string node_name, Json json_node)
        {
            try
            {
                ItemInfo item_info = null;
                TreeNode res = new TreeNode();

                // This block is empty and is not joined to the chain below, so a null value
                // matches none of the checks and leaves item_info null.
                if (json_node.IsNull)
                {
                }
                if (json_node.IsBool)
                {
                    item_info = ItemInfo.CreateBoolItem(node_name, (bool)json_node);
                }
                else if (json_node.IsInt)
                {
                    item_info = ItemInfo.CreateIntItem(node_name, (long)json_node);
                }
                else if (json_node.IsFloat)
                {
                    item_info = ItemInfo.CreateFloatItem(node_name, (double)json_node);
                }
                else if (json_node.IsString)
                {
                    item_info = ItemInfo.CreateStringItem(node_name, (string)json_node);
                }
                else if (json_node.IsArray)
                {
                    item_info = ItemInfo.CreateArrayItem(node_name);

                    int count = json_node.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        var e = json_node[i];
                        // Array elements are named by position, e.g. "[0]", "[1]"; JsonParse
                        // writes them back by position and ignores these names.
                        res.Nodes.Add(ParseJson($"[{i}]", e));
                    }
                }
                else if (json_node.IsObject)
                {
                    item_info = ItemInfo.CreateObjectItem(node_name);
                    var keys = json_node.GetKeys();
                    foreach (var key in keys)
                    {
                        var e = json_node[key];
                        // Object members are named by key; the node Name becomes the key again
                        // when saving.
                        res.Nodes.Add(ParseJson(key, e));
                    }
                }

                res.Tag = item_info;

                // A JSON null gets no ItemInfo, only the null icon, the grey color and the text
                // "name: null".
                if (item_info == null)
                {
                    res.SelectedImageIndex = res.ImageIndex = IDX_NULL;
                    res.ForeColor = NullColor;
                    res.Name = node_name;
                    res.Text = node_name + ": null";
                }
                else
                    item_info.UpdateTreeNode(res);

                return res;
            }
            catch (Exception e)
            {
                // The error is reported here and null is returned to the caller instead of a node.
                DialogUtils.ShowErrMsg(e.Message + "\n" + e.StackTrace);
            }

            return null;
        }

        /// <summary>
        /// Replaces the whole tree with a single root node named "ROOT"; BeginUpdate and EndUpdate
        /// keep the control from redrawing during the rebuild.
        /// </summary>
        void ParseTree(Json data)
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();

            tree.Nodes.Add(ParseJson("ROOT", data));

            tree.EndUpdate();
        }

        public void ReloadCurrentFile()
        {
            // Reads the file at _path again and replaces the tree, dropping any edits made since
            // it was loaded.
            LoadFile(_path);
        }

        public void LoadFile(string filename)
        {
            try
            {
                // The file is read before anything changes, so a read that throws leaves the
                // current tree, path and title as they were.
                ParseTree(Json.ReadFromFile(filename));
                fileSystemWatcher.EnableRaisingEvents = false;
                _path = System.IO.Path.GetFullPath(filename);
                this.Text = filename;

                System.IO.FileInfo fileInfo = new System.IO.FileInfo(_path);
                // Watches the file's folder; the "*.json" filter and the full-path check in the
                // change handler narrow events to the open file. The pause keeps events from this
                // load from asking for a reload during the next second.
                fileSystemWatcher.Path = fileInfo.DirectoryName;

                PauseFileWatcher(1000);
            }
            catch (Exception e)
            {
                DialogUtils.ShowErrMsg(e.Message);
            }
        }

        public void LoadFile()
        {
            try
            {
                string file = FileDialog.ShowOpenFileDialog("Open json file", "JSON|*.json|CBOR|*.cbor|MSGPACK|*.msgpack");
                
                // An empty result from the dialog is treated as a cancel.
                if (file == "")
                    return;

                LoadFile(file);
            }
            catch (Exception e)
            {
                DialogUtils.ShowErrMsg(e.Message);
            }
            
        }

        /// <summary>
        /// Makes the clicked node the menu target, shows only the menu items that apply to it, and
        /// loads its ItemInfo into the property grid.
        /// </summary>
        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                _crrNode = e.Node;
                if (_crrNode == null)
                    return;

                // Also selects the node, so a right click highlights the node the context menu
                // will act on.
                tree.SelectedNode = e.Node;

                ItemInfo item_info = _crrNode.Tag as ItemInfo;
                // Objects and JSON null nodes show every add item, because a null node becomes an
                // object when something is added to it. An untyped array also shows every add
                // item, while a typed array shows only its own element kind.
                addArrayToolStripMenuItem.Visible = (item_info == null || item_info.IsObject) || item_info.IsArrayArray;
                addObjectToolStripMenuItem.Visible = (item_info == null || item_info.IsObject) || item_info.IsObjectArray;
                addBoolToolStripMenuItem.Visible = (item_info == null || item_info.IsObject) || item_info.IsBoolArray;
                addIntToolStripMenuItem.Visible = (item_info == null || item_info.IsObject) || item_info.IsIntArray;
                addFloatToolStripMenuItem.Visible = (item_info == null || item_info.IsObject) || item_info.IsFloatArray;
                addStringToolStripMenuItem.Visible = (item_info == null || item_info.IsObject) || item_info.IsStringArray;

                duplicateToolStripMenuItem.Visible = (item_info != null);
                copyToolStripMenuItem.Visible = (item_info != null);
                // The clipboard is compared as object, so any equality operator Json defines is
                // bypassed and only a missing reference counts as empty. Paste is offered on
                // objects and on untyped arrays only.
                pasteToolStripMenuItem.Visible = ((object)_jclipboard != null) && (item_info != null) && (item_info.IsObject || item_info.IsArray);

                if (item_info == null)
                    return;

                // The browsable flags are shared by all items, so they are set for this item
                // before the grid reads its properties.
                item_info.UpdateBrowsability();
                pgrid.SelectedObject = item_info;
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void expandAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tree.ExpandAll();
        }

        private void colapseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tree.CollapseAll();
        }

        private void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // While Control is the only modifier key held, any expand or collapse of a node is
            // cancelled.
            e.Cancel = (Control.ModifierKeys == Keys.Control);
        }

        private void tree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = (Control.ModifierKeys == Keys.Control);
        }

        private void tree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }

        private void tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }

        /// <summary>
        /// Compares each menu item's shortcut with the whole key combination pressed, modifiers
        /// included; separators are not menu items and never match.
        /// </summary>
        private void tree_KeyDown(object sender, KeyEventArgs e)
        {
            // Mono does not run the shortcuts of a control's ContextMenuStrip: run them here
            foreach (ToolStripItem item in ctxMenu.Items)
                if ((item as ToolStripMenuItem)?.ShortcutKeys == e.KeyData)
                    item.PerformClick();
        }

        /// <summary>
        /// Returns the target node's item, and first turns a JSON null node (no Tag) into an empty
        /// object with the node's name so that children can be added under it.
        /// </summary>
        ItemInfo GetCurrentNodeItemInfo()
        {
            if (_crrNode == null)
                return null;
            if (_crrNode.Tag == null)
            {
                _crrNode.Tag = ItemInfo.CreateObjectItem(_crrNode.Name);
            }
            return _crrNode.Tag as ItemInfo;
        }

        /// <summary>
        /// Attaches an item accepted in the add dialog as the last child of the target node, gives
        /// it a unique name, and refreshes both nodes.
        /// </summary>
        void AfterAddNewItem(ItemInfo new_item)
        {
            ItemInfo current_node_item = _crrNode.Tag as ItemInfo;

            // The first element added to an empty untyped array fixes the array's kind. For
            // example, adding an Int (3) gives IntArray (3 + 7 = 10).
            if (current_node_item.IsArray && _crrNode.Nodes.Count == 0)
                current_node_item.Type = new_item.Type + IDX_OBJECT_ARRAY;

            // Inside arrays the dialog's name is replaced by the next index; for three existing
            // elements that is "[3]".
            if (current_node_item.IsAnyArray)
                new_item.Name = $"[{_crrNode.Nodes.Count}]";

            string node_name = new_item.Name;
            int counter = 0;
            // Appends _0, _1 and so on until no child has that Name key, a lookup that ignores
            // case. For example, if "IntItem" and "IntItem_0" exist, the new item becomes
            // "IntItem_1".
            while (_crrNode.Nodes.ContainsKey(node_name))
            {
                node_name = new_item.Name + $"_{counter++}";
            }

            new_item.Name = node_name;

            var new_node = new TreeNode();
            // The node is added before the parent is refreshed, so the parent's "(n entries)"
            // count includes it.
            _crrNode.Nodes.Add(new_node);
            new_node.Tag = new_item;
            new_item.UpdateTreeNode(new_node);

            current_node_item.UpdateTreeNode(_crrNode);

            MarkModified();
        }

        /// <summary>
        /// Checks that the target node can hold children, lets the user fill in the new item in
        /// FormObjectProperty, and attaches it only if the dialog is not cancelled. The thrown
        /// messages reach the user through the catch below.
        /// </summary>
        void AddNewItem(ItemInfo new_item)
        {
            try
            {
                var current_node_item = GetCurrentNodeItemInfo();
                if (current_node_item == null)
                    throw new Exception("Please select parent node.");

                if (! (current_node_item.IsAnyArray || current_node_item.IsObject) )
                    throw new Exception("Cant add item to current node!");

                // The name is cleared for array elements because AfterAddNewItem replaces it with
                // the index anyway.
                if (current_node_item.IsAnyArray)
                    new_item.Name = "";

                // The shared browsable flags are set for the new item before the dialog receives
                // it.
                new_item.UpdateBrowsability();

                if (new FormObjectProperty(new_item, new_item.Name).ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                AfterAddNewItem(new_item);
            }
            catch (Exception e)
            {
                DialogUtils.ShowErrMsg(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Each add command starts from a default name and a zero, false or empty value, which the
        /// dialog can change.
        /// </summary>
        private void addObjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewItem(ItemInfo.CreateObjectItem("ObjectItem"));
        }

        private void addArrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewItem(ItemInfo.CreateArrayItem("ArrayItem"));
        }

        private void addStringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewItem(ItemInfo.CreateStringItem("StringItem", ""));
        }

        private void addFloatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewItem(ItemInfo.CreateFloatItem("FloatItem", 0.0));
        }

        private void addIntToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewItem(ItemInfo.CreateIntItem("IntItem", 0));
        }

        private void addBoolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewItem(ItemInfo.CreateBoolItem("BoolItem", false));
        }

        /// <summary>
        /// Recursively rebuilds a Json value from a tree node and its descendants. A node without
        /// an ItemInfo, or of an unlisted kind, becomes a JSON null.
        /// </summary>
        Json JsonParse(TreeNode tree_node)
        {
            ItemInfo item_info = tree_node.Tag as ItemInfo;
            if (item_info == null)
                return Json.Null();

            if (item_info.IsBool)
            {
                // Scalars are returned as plain values, which Json converts from bool, long,
                // double and string.
                return item_info.BoolValue;
            }
            else if (item_info.IsInt)
            {
                return item_info.IntValue;
            }
            else if (item_info.IsFloat)
            {
                return item_info.FloatValue;
            }
            else if (item_info.IsString)
            {
                return item_info.StringValue;
            }
            else if (item_info.IsObject)
            {
                Json res = new Json();
                foreach (TreeNode node in tree_node.Nodes)
                {
                    // Object keys come from the node Name, which UpdateTreeNode keeps equal to the
                    // item's Name. If two children had the same Name, the later one would
                    // overwrite the earlier, which is why names are kept unique when items are
                    // added or renamed.
                    string name = node.Name;
                    res[name] = JsonParse(node);
                }
                return res;
            }
            else if (item_info.IsAnyArray)
            {
                Json res = new Json();
                for(int i = 0; i < tree_node.Nodes.Count; i++)
                {
                    // Array elements are written in child order, whatever their "[i]" names say.
                    res[i] = JsonParse(tree_node.Nodes[i]);
                }
                return res;
            }

            return Json.Null();
        }



        /// <summary>
        /// Asks for a new file name and writes the tree there. Choosing the current path is the
        /// same as Save, and an empty result from the dialog means cancel.
        /// </summary>
        public void SaveAs()
        {
            try
            {
                string file = FileDialog.ShowSaveFileDialog("Save json file", "JSON|*.json|CBOR|*.cbor|MSGPACK|*.msgpack");

                if (file == "")
                    return;

                if (_path == file)
                {
                    Save();
                    return;
                }

                // The path and title switch to the new file before the write; if the write throws,
                // they keep the new name and _modifed stays true.
                _path = file;
                this.Text = _path;

                Json res = JsonParse(tree.Nodes[0]);
                // The watcher is paused before writing so that this save's own change event does
                // not offer a reload.
                PauseFileWatcher();
                res.Save(file);
                _modifed = false;
            }
            catch (Exception e)
            {
                DialogUtils.ShowErrMsg(e.Message + "\n" + e.StackTrace);
            }
        }


        /// <summary>
        /// Turns watcher events off now and back on after delay milliseconds (default 1000),
        /// through ThreadUtils.DelayExecute.
        /// </summary>
        void PauseFileWatcher(int delay = 1000)
        {
            fileSystemWatcher.EnableRaisingEvents = false;
            ThreadUtils.DelayExecute(() =>
                    fileSystemWatcher.EnableRaisingEvents = true, delay);
        }

        /// <summary>
        /// Writes the tree to _path, or goes through SaveAs when no file is known yet.
        /// </summary>
        public void Save()
        {
            try
            {
                if (_path == "")
                {
                    SaveAs();
                    return;
                }

                PauseFileWatcher();
                JsonParse(tree.Nodes[0]).Save(_path);

                this.Text = _path;
                // The modified mark is cleared only after the write returns; a failure goes to the
                // catch and leaves it set.
                _modifed = false;
            }
            catch (Exception e)
            {
                DialogUtils.ShowErrMsg(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Removes the target node and its subtree after a confirmation, then refreshes the
        /// parent's entry count.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The root has no parent and cannot be removed.
                if (_crrNode == null || _crrNode.Parent == null)
                    return;

                if (MessageBox.Show("Are you sure you want to remove this item?", "Remove confirmation?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                var parent_node = _crrNode.Parent;
                // Elements after the removed one keep their "[i]" names; saving writes arrays by
                // position, so the output is not affected.
                _crrNode.Remove();
                (parent_node.Tag as ItemInfo).UpdateTreeNode(parent_node);
                _crrNode = null;
                MarkModified();
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// After a confirmation, replaces the whole document with a blank tree and marks it
        /// modified. The file path is kept, so a later Save writes the blank document over it.
        /// </summary>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("DO YOU WANT TO RESET?", "Reset confirmation?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                InitBlankTree();
                MarkModified();
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs after the grid has written a new value into the shown ItemInfo; the node text, name
        /// and icon are then brought up to date.
        /// </summary>
        private void pgrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (_crrNode == null)
                return;

            var item_info = _crrNode.Tag as ItemInfo;
            if (item_info == null)
                return;
            // A rename is made unique among the siblings. For example, renaming "b" to "a" when
            // "a" already exists gives "a_0". The root has no siblings and keeps any name.
            if (_crrNode.Parent != null && item_info.Name != _crrNode.Name)
                item_info.Name = UniqueChildName(_crrNode.Parent, item_info.Name);
            item_info.UpdateTreeNode(_crrNode);
            MarkModified();
        }

        /// <summary>
        /// Adds the "[*]" marker to the title and records that unsaved edits exist.
        /// </summary>
        void MarkModified()
        {
            if (_path == "")
                Text = "[*]Untitiled";
            else
                Text = "[*]" + _path;

            _modifed = true;
        }

        /// <summary>
        /// With unsaved edits, offers to save before closing; declining the question closes without
        /// saving.
        /// </summary>
        private void FormJsonEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_modifed)
            {
                if (DialogUtils.AskForConfirmation("Do you want to save modified contents?"))
                {
                    Save();
                    e.Cancel = _modifed; // the save failed or its dialog was cancelled
                }
            }
        }

        /// <summary>
        /// Handler of the open button (flatButton1); flatButton2 saves to the current path and
        /// flatButton3 saves under a new name.
        /// </summary>
        private void tsb_OpenFile_Click(object sender, EventArgs e)
        {
            LoadFile();
        }

        private void tsb_SaveFile_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Opens the first file of a drop; other dropped files are ignored.
        /// </summary>
        private void tree_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] filelist = (string[])(e.Data.GetData(DataFormats.FileDrop, false));
                LoadFile(filelist[0]);
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message);
            }
        }

        private void tree_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                string[] filelist = (string[])(e.Data.GetData(DataFormats.FileDrop, false));
                var fi = new System.IO.FileInfo(filelist[0]);
                // FileInfo.Extension includes the dot, and the string comparison is
                // case-sensitive, so only files ending exactly in ".json" accept the drop.
                if (fi.Extension == ".json")
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message);
            }
        }

        /// <summary>
        /// KeyPreview is on, so Ctrl+S and Ctrl+O reach the form before the focused control;
        /// suppressing the key press keeps the control from also handling it.
        /// </summary>
        private void FormJsonEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.S)
                {
                    Save();
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode == Keys.O)
                {
                    LoadFile();
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Appends a deep copy of the target node to its own parent. The subtree is written out to
        /// Json and parsed back, so the copy shares no ItemInfo with the original.
        /// </summary>
        private void duplicateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_crrNode == null)
                    return;

                ItemInfo current_node_item = _crrNode.Tag as ItemInfo;
                if (current_node_item == null)
                    return;

                TreeNode parent_node = _crrNode.Parent;
                if (parent_node == null)
                    return;

                Json duplicated_json = JsonParse(_crrNode);

                ItemInfo parent_node_item = parent_node.Tag as ItemInfo;

                // Object members get "<name>_Duplicated", made unique; array elements get the next
                // index instead, e.g. "[4]" after four elements.
                string node_name = UniqueChildName(parent_node, _crrNode.Name + "_Duplicated");
                if (parent_node_item.IsAnyArray)
                    node_name = $"[{parent_node.Nodes.Count}]";

                // The copy is always added at the end of the parent, not next to the original.
                var new_node = ParseJson(node_name, duplicated_json);
                parent_node.Nodes.Add(new_node);

                ItemInfo new_item = new_node.Tag as ItemInfo;
                new_item.UpdateTreeNode(new_node);
                parent_node_item.UpdateTreeNode(parent_node);

                MarkModified();
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message);
            }
        }

        // The name, or the name with a number after it, that no child of the node has yet: an object keeps one value for each key
        string UniqueChildName(TreeNode parent_node, string name)
        {
            string node_name = name;
            int counter = 0;
            while (parent_node.Nodes.Cast<TreeNode>().Any(node => node.Name == node_name))
            {
                node_name = name + $"_{counter++}";
            }
            return node_name;
        }

        /// <summary>
        /// A Json snapshot of the copied subtree and its node name. Later edits to the original do
        /// not change it, and each paste parses it again into fresh nodes.
        /// </summary>
        Json _jclipboard = null;
        string _copiedName = "";

        /// <summary>
        /// Snapshots the target node and its subtree into the in-form clipboard; the system
        /// clipboard is not used.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_crrNode == null)
                    return;

                ItemInfo current_node_item = _crrNode.Tag as ItemInfo;
                if (current_node_item == null)
                    return;

                _copiedName = _crrNode.Name;
                _jclipboard = JsonParse(_crrNode);
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message);
            }
        }

        /// <summary>
        /// Pastes the clipboard snapshot as the last child of the target node, which must be an
        /// object or an array.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if ((object)_jclipboard == null)
                    return;

                if (_crrNode == null)
                    return;

                // The target node itself becomes the parent of the pasted item, not a sibling of
                // it.
                var parent_node = _crrNode;

                ItemInfo parent_node_item = _crrNode.Tag as ItemInfo;
                if (parent_node_item == null)
                    return;

                if (!(parent_node_item.IsAnyArray || parent_node_item.IsObject))
                    throw new Exception("Cant paste here");

                // In objects the copied name is made unique among the new siblings; in arrays the
                // next index is used.
                string node_name = UniqueChildName(parent_node, _copiedName);
                if (parent_node_item.IsAnyArray)
                    node_name = $"[{parent_node.Nodes.Count}]";

                var new_node = ParseJson(node_name, _jclipboard);
                parent_node.Nodes.Add(new_node);

                ItemInfo new_item = new_node.Tag as ItemInfo;
                new_item.UpdateTreeNode(new_node);
                parent_node_item.UpdateTreeNode(parent_node);

                MarkModified();
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message);
            }
        }

        /// <summary>
        /// Runs on the form's thread, because the designer sets the form as the watcher's
        /// SynchronizingObject.
        /// </summary>
        private void fileSystemWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (!fileSystemWatcher.EnableRaisingEvents) // an event queued while paused or asking
                return;
            // Other .json files in the watched folder are ignored; only a change to the open file,
            // by full path, is handled.
            if (e.FullPath != _path)
                return;
            // Events stay off while the question is open, so several writes to the file do not
            // stack several reload prompts.
            fileSystemWatcher.EnableRaisingEvents = false;
            try
            {
                if (DialogUtils.AskForConfirmation(this, "Filed changed! Do you want to reload?"))
                {
                    ReloadCurrentFile();
                }
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErrMsg(ex.Message);
            }
            fileSystemWatcher.EnableRaisingEvents = true;
        }

        private void FormJsonEditor_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handler of the second save button, which always asks for a file name.
        /// </summary>
        private void flatButton3_Click(object sender, EventArgs e)
        {
            SaveAs();
        }
    }
}
