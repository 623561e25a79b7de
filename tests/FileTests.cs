using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LanveVan.Tests
{
    public class FileTests
    {
        const string Sample = @"{ ""name"": ""LanveVan"", ""count"": 3, ""ratio"": 1.0, ""on"": true, ""none"": null,
  ""sizes"": [1, 2], ""tags"": [""a""], ""nested"": { ""x"": 1.5, ""list"": [{ ""k"": false }] } }";

        const string SampleTree = "ROOT: (8 entries) #0\n name: LanveVan #5\n count: 3 #3\n ratio: 1 #4\n on: True #2\n none: null #6\n"
            + " sizes: (2 entries) #10\n  [0]: 1 #3\n  [1]: 2 #3\n tags: (1 entries) #12\n  [0]: a #5\n"
            + " nested: (2 entries) #0\n  x: 1.5 #4\n  list: (1 entries) #7\n   [0]: (1 entries) #0\n    k: False #2";

        [Fact]
        public void ToolbarOpensTheFileChosenInTheDialog()
        {
            using (var editor = new Editor())
            {
                string path = editor.File("sample.json", Sample);
                using (Answer.File("Open json file", path))
                    editor.Click("tsb_OpenFile_Click");

                Assert.Equal(path, editor.Form.Text);
                Assert.Equal(SampleTree, editor.Dump());
                Assert.Equal(Color.FromArgb(211, 78, 1), editor.Root.Nodes["on"].ForeColor);
                Assert.Equal(Color.FromArgb(145, 161, 161), editor.Root.Nodes["none"].ForeColor);
            }
        }

        [Fact]
        public void OpeningAMalformedFileShowsItsErrorAndKeepsTheTree()
        {
            using (var editor = new Editor())
            using (var error = new Answer("Error", "OK"))
            {
                editor.Form.LoadFile(editor.File("sample.json", Sample));
                using (Answer.File("Open json file", editor.File("bad.json", "{ \"a\": ")))
                    editor.Key(Keys.Control | Keys.O);

                Assert.Equal(1, error.Count);
                Assert.Equal(SampleTree, editor.Dump());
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

        [Fact]
        public void TreeOpensADroppedJsonFileOnly()
        {
            using (var editor = new Editor())
            {
                DragEventArgs Drop(string file) =>
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                var cbor = Drop(editor.File("sample.cbor"));
                editor.Call("tree_DragEnter", editor.Tree, cbor);
                Assert.Equal(DragDropEffects.None, cbor.Effect);

                var json = Drop(editor.File("sample.json", Sample));
                editor.Call("tree_DragEnter", editor.Tree, json);
                Assert.Equal(DragDropEffects.Copy, json.Effect);
                editor.Call("tree_DragDrop", editor.Tree, json);
                Assert.Equal(SampleTree, editor.Dump());
            }
        }

        [Fact]
        public void SaveWritesTheEditToTheOpenFile()
        {
            using (var editor = new Editor())
            {
                string path = editor.File("sample.json", Sample);
                editor.Form.LoadFile(path);
                editor.Edit(editor.Root.Nodes["count"], "IntValue", 42L);
                Assert.Equal("[*]" + path, editor.Form.Text);

                editor.Key(Keys.Control | Keys.S);

                Assert.Equal(path, editor.Form.Text);
                editor.Form.LoadFile(path);
                Assert.Equal(SampleTree.Replace("count: 3", "count: 42"), editor.Dump());
            }
        }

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

        [Theory]
        [InlineData(".json")]
        [InlineData(".cbor")]
        [InlineData(".msgpack")]
        public void SaveAsWritesAFileThatOpensAsTheSameTree(string extension)
        {
            using (var editor = new Editor())
            {
                editor.Form.LoadFile(editor.File("sample.json", Sample));
                string path = editor.File("copy" + extension);
                using (Answer.File("Save json file", path))
                    editor.Click("flatButton3_Click");

                Assert.Equal(path, editor.Form.Text);
                editor.Call("InitBlankTree");
                editor.Form.LoadFile(path);
                Assert.Equal(SampleTree, editor.Dump());
            }
        }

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

        [Fact]
        public void AChangeByAnotherProgramIsReloadedOnYes()
        {
            using (var editor = new Editor())
            {
                string path = editor.File("sample.json", Sample);
                string directory = Environment.CurrentDirectory;
                Environment.CurrentDirectory = editor.Folder;
                editor.Form.LoadFile("sample.json"); // as Program passes a name given on the command line
                Environment.CurrentDirectory = directory;
                Editor.Pump(1500);
                using (var question = new Answer("Confirmation", "Yes"))
                {
                    File.WriteAllText(path, "{ \"changed\": 1 }");
                    Editor.Pump(5000, () => question.Count > 0);
                    Editor.Pump(500);
                    Assert.Contains("Filed changed! Do you want to reload?", question.Message);
                }
                Assert.Equal("ROOT: (1 entries) #0\n changed: 1 #3", editor.Dump());
            }
        }

        [Fact]
        public void SavingFromTheEditorDoesNotAskToReload()
        {
            using (var editor = new Editor())
            {
                string path = editor.File("sample.json", Sample);
                editor.Form.LoadFile(path);
                Editor.Pump(1500);
                using (var question = new Answer("Confirmation", "No"))
                {
                    editor.Form.Save();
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
                string path = editor.File("sample.json", Sample);
                editor.Form.LoadFile(path);
                editor.Edit(editor.Root.Nodes["name"], "StringValue", "Edited");
                using (var question = new Answer("Confirmation", "Yes"))
                {
                    editor.Form.Close();
                    Assert.Contains("Do you want to save modified contents?", question.Message);
                }
                Assert.Contains("\"name\": \"Edited\"", File.ReadAllText(path));
            }
        }

        [Fact]
        public void ClosingWithoutChangesDoesNotAsk()
        {
            using (var editor = new Editor())
            using (var question = new Answer("Confirmation", "Yes"))
            {
                editor.Form.LoadFile(editor.File("sample.json", Sample));
                editor.Form.Close();
                Assert.Equal(0, question.Count);
            }
        }
    }
}
