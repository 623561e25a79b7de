// Stand-ins for the small helpers of the LotusAPI library, which no registry serves:
// Registry, DialogUtils, ThreadUtils and the global FileDialog, written from their callers in LanveVan.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LotusAPI
{
    public static class Registry
    {
        internal static string ApplicationName { get; private set; }

        public static void SetApplicationName(string name)
        {
            ApplicationName = name;
        }
    }

    public static class DialogUtils
    {
        public static void ShowErrMsg(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool AskForConfirmation(string message)
        {
            return AskForConfirmation(null, message);
        }

        public static bool AskForConfirmation(IWin32Window owner, string message)
        {
            return MessageBox.Show(owner, message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }

    public static class ThreadUtils
    {
        public static void DelayExecute(Action action, int milliseconds)
        {
            Task.Delay(milliseconds).ContinueWith(_ => action());
        }
    }
}

// In the global namespace, so that it is found before System.Windows.Forms.FileDialog where both namespaces are imported.
public static class FileDialog
{
    public static string ShowOpenFileDialog(string title, string filter)
    {
        return Show(new OpenFileDialog(), title, filter);
    }

    public static string ShowSaveFileDialog(string title, string filter)
    {
        return Show(new SaveFileDialog(), title, filter);
    }

    static string Show(System.Windows.Forms.FileDialog dialog, string title, string filter)
    {
        using (dialog)
        {
            dialog.Title = title;
            dialog.Filter = filter;
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
        }
    }
}
