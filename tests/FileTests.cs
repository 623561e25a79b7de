/*
 * Exercises opening, saving, reloading and closing in FormJsonEditor through the Editor helper,
 * answering its modal dialogs with Answer timers that are created before the step that opens them.
 * Answer.File types a path into the file dialog's editable combo box and presses Open or Save,
 * picked by the dialog title. Tests that depend on changes on disk call Editor.Pump, which runs
 * pending events for a set time so that the form can notice a file change and ask about it. File
 * paths come from Editor.File, which writes content only when some is given.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LanveVan.Tests
{
    public class FileTests
    {
        /// <summary>
        /// Opening through the toolbar sets the title to the path and builds the sample tree; the
        /// bool and null nodes also get their own fore colours.
        /// </summary>
        [Fact]
        public void ToolbarOpensTheFileChosenInTheDialog()
        {
            using (var editor = new Editor())
            {
                string path = editor.File("sample.json", Editor.Sample);
                using (Answer.File("Open json file", path))
                    editor.Click("tsb_OpenFile_Click");

                Assert.Equal(path, editor.Form.Text);
                Assert.Equal(Editor.SampleTree, editor.Dump());
                Assert.Equal(Color.FromArgb(211, 78, 1), editor.Root.Nodes["on"].ForeColor);
                Assert.Equal(Color.FromArgb(145, 161, 161), editor.Root.Nodes["none"].ForeColor);
            }
        }

        /// <summary>
        /// The error box is counted: one error, and afterwards the tree, the title and the save
        /// target all stay with the sample file.
        /// </summary>
        [Fact]
        public void OpeningAMalformedFileShowsItsErrorAndKeepsTheTree()
        {
            using (var editor = new Editor())
            using (var error = new Answer("Error", "OK"))
            {
                string path = editor.OpenSample();
                string bad = editor.File("bad.json", "{ \"a\": [1, 2");
                using (Answer.File("Open json file", bad))
                    editor.Key(Keys.Control | Keys.O);

                Assert.Equal(1, error.Count);
                Assert.Equal(Editor.SampleTree, editor.Dump());
                Assert.Equal(path, editor.Form.Text);
                editor.Form.Save();
                // Save writes to the sample path, so the malformed file keeps its text.
                Assert.Equal("{ \"a\": [1, 2", File.ReadAllText(bad));
            }
        }

        [Fact]
        public void CancelledOpenDialogChangesNothing()
        {
            using (var editor = new Editor())
            {
                using (new Answer("Open json file", "Cancel"))
                    editor.Key(Keys.Control | Keys.O);

                Assert.Equal("Json Editor", editor.Form.Text);
                Assert.Equal("ROOT: null #6", editor.Dump());
            }
        }

        /// <summary>
        /// Drop builds drag arguments whose FileDrop data holds the one path given.
        /// </summary>
        [Fact]
        public void TreeOpensADroppedJsonFileOnly()
        {
            using (var editor = new Editor())
            {
                DragEventArgs Drop(string file) =>
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                // No content is given, so sample.cbor is only a path; its extension alone makes
                // DragEnter refuse it with None.
                var cbor = Drop(editor.File("sample.cbor"));
                editor.Call("tree_DragEnter", editor.Tree, cbor);
                Assert.Equal(DragDropEffects.None, cbor.Effect);

                var json = Drop(editor.File("sample.json", Editor.Sample));
                editor.Call("tree_DragEnter", editor.Tree, json);
                Assert.Equal(DragDropEffects.Copy, json.Effect);
                editor.Call("tree_DragDrop", editor.Tree, json);
                Assert.Equal(Editor.SampleTree, editor.Dump());
            }
        }

        /// <summary>
        /// Ctrl+S saves and removes the "[*]" mark; reloading the same path shows the edited count.
        /// </summary>
        [Fact]
        public void SaveWritesTheEditToTheOpenFile()
        {
            using (var editor = new Editor())
            {
                string path = editor.OpenSample();
                editor.Edit(editor.Root.Nodes["count"], "IntValue", 42L);
                Assert.Equal("[*]" + path, editor.Form.Text);

                editor.Key(Keys.Control | Keys.S);

                Assert.Equal(path, editor.Form.Text);
                editor.Form.LoadFile(path);
                Assert.Equal(Editor.SampleTree.Replace("count: 3", "count: 42"), editor.Dump());
            }
        }

        /// <summary>
        /// new.json is not created beforehand, so the save dialog's path leads to a new file that
        /// holds the blank tree's null.
        /// </summary>
        [Fact]
        public void SavingAnUntitledTreeAsksForAPath()
        {
            using (var editor = new Editor())
            {
                string path = editor.File("new.json");
                using (var dialog = Answer.File("Save json file", path))
                    editor.Click("tsb_SaveFile_Click");

                Assert.Equal(path, editor.Form.Text);
                Assert.Equal("null", File.ReadAllText(path));
            }
        }

        /// <summary>
        /// Each extension is saved as JSON text, CBOR or MessagePack, then read into a blank tree;
        /// ratio still shows as 1 after the round trip.
        /// </summary>
        [Theory]
        [InlineData(".json")]
        [InlineData(".cbor")]
        [InlineData(".msgpack")]
        public void SaveAsWritesAFileThatOpensAsTheSameTree(string extension)
        {
            using (var editor = new Editor())
            {
                editor.OpenSample();
                string path = editor.File("copy" + extension);
                using (Answer.File("Save json file", path))
                    editor.Click("flatButton3_Click");

                Assert.Equal(path, editor.Form.Text);
                editor.Call("InitBlankTree");
                editor.Form.LoadFile(path);
                Assert.Equal(Editor.SampleTree, editor.Dump());
            }
        }

        /// <summary>
        /// Editor's constructor made the folder empty, so any file in it would have come from the
        /// cancelled Save As.
        /// </summary>
        [Fact]
        public void CancelledSaveAsWritesNothing()
        {
            using (var editor = new Editor())
            {
                using (new Answer("Save json file", "Cancel"))
                    editor.Click("flatButton3_Click");

                Assert.Equal("Json Editor", editor.Form.Text);
                Assert.Empty(Directory.GetFiles(editor.Folder));
            }
        }

        /// <summary>
        /// The file is loaded by a relative name from the test folder, and the working directory is
        /// restored straight after.
        /// </summary>
        [Fact]
        public void AChangeByAnotherProgramIsReloadedOnYes()
        {
            using (var editor = new Editor())
            {
                string path = editor.File("sample.json", Editor.Sample);
                string directory = Environment.CurrentDirectory;
                Environment.CurrentDirectory = editor.Folder;
                editor.Form.LoadFile("sample.json"); // as Program passes a name given on the command line
                Environment.CurrentDirectory = directory;
                // Events run for a while first, so that the later writes count as changes made
                // after loading.
                Editor.Pump(1500);
                using (var question = new Answer("Confirmation", "Yes"))
                {
                    editor.File("other.json", "{}"); // another file in the folder changes first
                    Editor.Pump(1500);
                    // A change to another file in the same folder gives no reload question.
                    Assert.Equal(0, question.Count);
                    File.WriteAllText(path, "{ \"changed\": 1 }");
                    Editor.Pump(5000, () => question.Count > 0);
                    // Events run a little longer after the question so that the reload that
                    // follows Yes has taken place before Dump is read.
                    Editor.Pump(1500);
                    Assert.Contains("Filed changed! Do you want to reload?", question.Message);
                }
                Assert.Equal("ROOT: (1 entries) #0\n changed: 1 #3", editor.Dump());
            }
        }

        /// <summary>
        /// A save from the editor itself, both to the open file and through Save As, gives no
        /// question within each wait.
        /// </summary>
        [Fact]
        public void SavingFromTheEditorDoesNotAskToReload()
        {
            using (var editor = new Editor())
            {
                string path = editor.OpenSample();
                Editor.Pump(1500);
                using (var question = new Answer("Confirmation", "No"))
                {
                    editor.Form.Save();
                    Editor.Pump(2500);
                    using (Answer.File("Save json file", editor.File("other.json")))
                        editor.Click("flatButton3_Click");
                    Editor.Pump(2500);
                    Assert.Equal(0, question.Count);
                }
            }
        }

        [Fact]
        public void ClosingWithChangesAsksAndSavesOnYes()
        {
            using (var editor = new Editor())
            {
                string path = editor.OpenSample();
                editor.Edit(editor.Root.Nodes["name"], "StringValue", "Edited");
                using (var question = new Answer("Confirmation", "Yes"))
                {
                    editor.Form.Close();
                    Assert.Contains("Do you want to save modified contents?", question.Message);
                }
                // The saved text is written indented, hence the space after the colon.
                Assert.Contains("\"name\": \"Edited\"", File.ReadAllText(path));
            }
        }

        /// <summary>
        /// An OK with no values set adds one item to the untitled blank tree, so closing has a
        /// change to ask about.
        /// </summary>
        [Fact]
        public void ClosingWithChangesStaysOpenWhenTheSaveIsCancelled()
        {
            using (var editor = new Editor())
            {
                editor.Select(editor.Root);
                using (Answer.Item("OK"))
                    editor.TreeKey(Keys.Control | Keys.B);
                using (new Answer("Confirmation", "Yes"))
                using (var dialog = new Answer("Save json file", "Cancel"))
                {
                    editor.Form.Close();
                    Assert.Equal(1, dialog.Count);
                }
                // Yes to saving, then Cancel in the save dialog: the form stays open and its title
                // keeps the "[*]" mark.
                Assert.True(editor.Form.Visible);
                Assert.Equal("[*]Untitiled", editor.Form.Text);
            }
        }

        /// <summary>
        /// Nothing was edited after loading, so closing asks nothing.
        /// </summary>
        [Fact]
        public void ClosingWithoutChangesDoesNotAsk()
        {
            using (var editor = new Editor())
            using (var question = new Answer("Confirmation", "Yes"))
            {
                editor.OpenSample();
                editor.Form.Close();
                Assert.Equal(0, question.Count);
            }
        }
    }
}
