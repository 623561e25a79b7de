/*
 * Checks that a newly constructed Editor's tree holds exactly one childless root node labelled
 * "ROOT: null".
 */
using Xunit;

namespace LanveVan.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewEditorShowsTheBlankTree()
        {
            // The using block disposes the editor even when an assertion fails.
            using (var editor = new Editor())
            {
                Assert.Single(editor.Tree.Nodes);
                Assert.Equal("ROOT: null", editor.Tree.Nodes[0].Text);
                Assert.Empty(editor.Tree.Nodes[0].Nodes);
            }
        }
    }
}
