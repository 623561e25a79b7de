using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanveVan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanveVan.Tests
{
    // Drives a FormJsonEditor as Program creates it: its handlers are private, so they are reached by reflection.
    class Editor : IDisposable
    {
        public readonly FormJsonEditor Form = new FormJsonEditor();

        public Editor()
        {
            Form.Show();
        }

        public object Field(string name) =>
            typeof(FormJsonEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

        public object Call(string method, params object[] args) =>
            typeof(FormJsonEditor).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Form, args);

        public TreeView Tree => (TreeView)Field("tree");

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
