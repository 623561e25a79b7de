/*
 * Exercises editing of the JSON tree in FormJsonEditor through the Editor helper, which reaches
 * the form's private handlers by reflection: Select stands for a right click on a node, TreeKey
 * for a key pressed in the tree and Click for a menu handler. The form's dialogs are modal, so
 * each one is answered by an Answer timer that is created before the step that opens it. Results
 * are read back as the tree's Dump text, the grid's Shown properties, the menu's Offered items, or
 * the compact file text that Saved writes and then reads again.
 */
using System.Windows.Forms;
using Xunit;

namespace LanveVan.Tests
{
    public class EditTests
    {
        /// <summary>
        /// The sample's first seven entries as Saved returns them, without white space; ratio stays
        /// 1.0 in the file although Dump shows it as 1.
        /// </summary>
        const string Compact = "\"name\":\"LanveVan\",\"count\":3,\"ratio\":1.0,\"on\":true,\"none\":null,\"sizes\":[1,2],\"tags\":[\"a\"]";

        /// <summary>
        /// Shown lists the browsable properties of the grid's selected item sorted by name, so an
        /// array element shows no Name and an object shows no value field.
        /// </summary>
        [Fact]
        public void SelectingANodeShowsItsTypeAndOnlyItsOwnFields()
        {
            using (var editor = new Editor())
            {
                editor.OpenSample();
                editor.Select(editor.Root.Nodes["ratio"]);
                Assert.Equal("FloatValue Name Type", editor.Shown());

                editor.Select(editor.Root.Nodes["sizes"].Nodes[0]);
                Assert.Equal("IntValue Type", editor.Shown());

                editor.Select(editor.Root.Nodes["nested"]);
                Assert.Equal("Name Type", editor.Shown());
            }
        }

        /// <summary>
        /// Offered reads whether each add item and Paste are available, so it is read after each
        /// Select to see what the menu offers for that node.
        /// </summary>
        [Fact]
        public void TheContextMenuOffersOnlyTheItemsThatFit()
        {
            using (var editor = new Editor())
            {
                editor.Form.LoadFile(editor.File("menu.json", "{ \"o\": {}, \"a\": [], \"i\": [1], \"v\": true }"));
                editor.Select(editor.Root.Nodes["o"]);
                Assert.Equal("Bool Int Float String Array Object", editor.Offered());
                editor.Select(editor.Root.Nodes["a"]);
                Assert.Equal("Bool Int Float String Array Object", editor.Offered());
                editor.Select(editor.Root.Nodes["i"]);
                Assert.Equal("Int", editor.Offered());
                editor.Select(editor.Root.Nodes["v"]);
                // A bool value offers no add item at all, while an array that already holds an int
                // offers only Int.
                Assert.Equal("", editor.Offered());

                // Copying "v" is what makes Paste available once the root, an object, is selected.
                editor.TreeKey(Keys.Control | Keys.C);
                editor.Select(editor.Root);
                Assert.Equal("Bool Int Float String Array Object Paste", editor.Offered());
            }
        }

        /// <summary>
        /// Edit sets a property through its type descriptor, as the grid does, and then raises the
        /// grid's change event.
        /// </summary>
        [Fact]
        public void EditingInTheGridRenamesAndChangesTheItem()
        {
            using (var editor = new Editor())
            {
                string path = editor.OpenSample();
                var node = editor.Root.Nodes["count"];
                editor.Edit(node, "Name", "total");
                editor.Edit(node, "IntValue", 9L);
                // A rename to a name that a sibling already holds becomes "total_0", so the two
                // keys both survive in the saved text.
                editor.Edit(editor.Root.Nodes["ratio"], "Name", "total"); // a name that a sibling has gets a number

                Assert.Equal("total: 9", node.Text);
                // Any change marks the title with the "[*]" prefix; Saved reads the file named by
                // the title, so after Save the title must be the bare path again.
                Assert.Equal("[*]" + path, editor.Form.Text);
                Assert.StartsWith("{\"name\":\"LanveVan\",\"total\":9,\"total_0\":1.0,", editor.Saved());
            }
        }

        /// <summary>
        /// The blank file holds only null, so the root begins with no entries.
        /// </summary>
        [Fact]
        public void AddingGivesTheBlankRootItsFirstItemAsSetInTheDialog()
        {
            using (var editor = new Editor())
            {
                editor.Form.LoadFile(editor.File("blank.json", "null"));
                editor.Select(editor.Root);
                // Answer.Item fills Name and IntValue in the FormObjectProperty grid and presses
                // OK before the add handler returns.
                using (Answer.Item("OK", ("Name", "count"), ("IntValue", 7L)))
                    editor.Click("addIntToolStripMenuItem_Click");

                Assert.Equal("ROOT: (1 entries) #0\n count: 7 #3", editor.Dump());
                Assert.Equal("{\"count\":7}", editor.Saved());
            }
        }

        /// <summary>
        /// No file is loaded here, so the tree is the blank one and the title keeps its starting
        /// text.
        /// </summary>
        [Fact]
        public void CancelInTheDialogAddsNothing()
        {
            using (var editor = new Editor())
            {
                editor.Select(editor.Root);
                using (var dialog = Answer.Item("Cancel"))
                {
                    editor.TreeKey(Keys.Control | Keys.B);
                    // Exactly one dialog opened and it was cancelled, so nothing is added and the
                    // title gets no "[*]".
                    Assert.Equal(1, dialog.Count);
                }
                Assert.Equal("ROOT: null #6", editor.Dump());
                Assert.Equal("Json Editor", editor.Form.Text);
            }
        }

        [Fact]
        public void ANameAlreadyTakenGetsANumber()
        {
            using (var editor = new Editor())
            {
                editor.Form.LoadFile(editor.File("blank.json", "null"));
                editor.Select(editor.Root);
                // The same answer serves all three adds: the first key gets "s", then "s_0" and
                // "s_1", so numbering starts at 0.
                using (Answer.Item("OK", ("Name", "s"), ("StringValue", "x")))
                    for (int i = 0; i < 3; i++)
                        editor.TreeKey(Keys.Control | Keys.T);

                Assert.Equal("{\"s\":\"x\",\"s_0\":\"x\",\"s_1\":\"x\"}", editor.Saved());
            }
        }

        [Fact]
        public void TheFirstItemOfAnArrayFixesItsType()
        {
            using (var editor = new Editor())
            {
                editor.Form.LoadFile(editor.File("array.json", "{ \"a\": [] }"));
                var array = editor.Root.Nodes["a"];
                editor.Select(array);
                // Array elements get no Name, so only IntValue is set.
                using (Answer.Item("OK", ("IntValue", 5L)))
                {
                    editor.TreeKey(Keys.Control | Keys.I);
                    editor.TreeKey(Keys.Control | Keys.I);
                }
                // The array is selected again after both adds, so Offered reflects its new items;
                // the first int fixes the type and only Int is offered.
                editor.Select(array);

                Assert.Equal("ROOT: (1 entries) #0\n a: (2 entries) #10\n  [0]: 5 #3\n  [1]: 5 #3", editor.Dump());
                Assert.Equal("Int", editor.Offered());
                Assert.Equal("{\"a\":[5,5]}", editor.Saved());
            }
        }

        [Fact]
        public void AddingOrPastingUnderAValueIsRefused()
        {
            // The error answer lives for the whole test and keeps counting error boxes and storing
            // the latest message.
            using (var editor = new Editor())
            using (var error = new Answer("Error", "OK"))
            {
                editor.OpenSample();
                editor.Select(editor.Root.Nodes["on"]);
                editor.TreeKey(Keys.Control | Keys.C);
                editor.TreeKey(Keys.Control | Keys.F);
                // Message is read from Mono's msgbox_text field, so these text checks depend on
                // that runtime's message box.
                Assert.StartsWith("Cant add item to current node!", error.Message);
                editor.TreeKey(Keys.Control | Keys.V);
                Assert.Equal("Cant paste here", error.Message);

                Assert.Equal(2, error.Count);
                // Both refusals leave the tree exactly as loaded.
                Assert.Equal(Editor.SampleTree, editor.Dump());
            }
        }

        [Fact]
        public void RemoveTakesTheItemAwayOnlyAfterYes()
        {
            using (var editor = new Editor())
            {
                editor.OpenSample();
                editor.Select(editor.Root.Nodes["nested"]);
                // "No" leaves the node in place; the "Yes" answer is then used for the removal.
                using (var question = new Answer("Remove confirmation?", "No"))
                    editor.TreeKey(Keys.Delete);
                Assert.Equal(Editor.SampleTree, editor.Dump());

                using (var question = new Answer("Remove confirmation?", "Yes"))
                {
                    editor.TreeKey(Keys.Delete);
                    editor.Select(editor.Root);
                    editor.TreeKey(Keys.Delete);
                    // One question across two Delete presses: pressing Delete on the root asks
                    // nothing, and the root stays with its seven other entries.
                    Assert.Equal(1, question.Count);
                }
                Assert.StartsWith("ROOT: (7 entries)", editor.Root.Text);
                Assert.Equal("{" + Compact + "}", editor.Saved());
            }
        }

        /// <summary>
        /// clearAll asks "Reset confirmation?"; after Yes the tree is the blank one and saving
        /// writes just null.
        /// </summary>
        [Fact]
        public void ClearAllGoesBackToTheBlankTreeAfterYes()
        {
            using (var editor = new Editor())
            {
                editor.OpenSample();
                editor.Select(editor.Root);
                using (new Answer("Reset confirmation?", "Yes"))
                    editor.Click("clearAllToolStripMenuItem_Click");

                Assert.Equal("ROOT: null #6", editor.Dump());
                Assert.Equal("null", editor.Saved());
            }
        }

        /// <summary>
        /// The first duplicate becomes "nested_Duplicated" and the second "nested_Duplicated_0",
        /// both added after the original; duplicating sizes[1] appends a second 2.
        /// </summary>
        [Fact]
        public void DuplicateCopiesTheItemAndAllBelowItBesideIt()
        {
            using (var editor = new Editor())
            {
                editor.OpenSample();
                editor.Select(editor.Root.Nodes["nested"]);
                editor.TreeKey(Keys.Control | Keys.D);
                editor.TreeKey(Keys.Control | Keys.D);
                editor.Select(editor.Root.Nodes["sizes"].Nodes[1]);
                editor.TreeKey(Keys.Control | Keys.D);

                Assert.Equal("{" + Compact.Replace("[1,2]", "[1,2,2]") + ",\"nested\":{\"x\":1.5,\"list\":[{\"k\":false}]}"
                    + ",\"nested_Duplicated\":{\"x\":1.5,\"list\":[{\"k\":false}]},\"nested_Duplicated_0\":{\"x\":1.5,\"list\":[{\"k\":false}]}}",
                    editor.Saved());
            }
        }

        /// <summary>
        /// Each copy is pasted as a new child: the copied object goes into list, "on" goes into
        /// nested, and at the root, where "on" already exists, it gets the name "on_0".
        /// </summary>
        [Fact]
        public void PasteAddsTheCopiedItemAndAllBelowItToTheSelectedObjectOrArray()
        {
            using (var editor = new Editor())
            {
                editor.OpenSample();
                var nested = editor.Root.Nodes["nested"];
                editor.Select(nested.Nodes["list"].Nodes[0]);
                editor.TreeKey(Keys.Control | Keys.C);
                editor.Select(nested.Nodes["list"]);
                editor.TreeKey(Keys.Control | Keys.V);
                editor.Select(editor.Root.Nodes["on"]);
                editor.TreeKey(Keys.Control | Keys.C);
                editor.Select(nested);
                editor.TreeKey(Keys.Control | Keys.V);
                editor.Select(editor.Root); // which has "on" already
                editor.TreeKey(Keys.Control | Keys.V);

                Assert.Contains("  list: (2 entries) #7\n   [0]: (1 entries) #0\n    k: False #2\n   [1]: (1 entries) #0\n    k: False #2\n  on: True #2", editor.Dump());
                Assert.Equal("{" + Compact + ",\"nested\":{\"x\":1.5,\"list\":[{\"k\":false},{\"k\":false}],\"on\":true},\"on_0\":true}", editor.Saved());
            }
        }

        /// <summary>
        /// Expand all reaches the deepest node, and collapse all leaves even the root collapsed.
        /// </summary>
        [Fact]
        public void ExpandAllAndCollapseAll()
        {
            using (var editor = new Editor())
            {
                editor.OpenSample();
                editor.Click("expandAllToolStripMenuItem_Click");
                Assert.True(editor.Root.Nodes["nested"].Nodes["list"].Nodes[0].IsExpanded);
                editor.Click("colapseAllToolStripMenuItem_Click");
                Assert.False(editor.Root.IsExpanded);
            }
        }
    }
}
