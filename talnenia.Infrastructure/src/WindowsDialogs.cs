/*
 * Shows the WPF open-file dialog and the Windows Forms folder browser, each starting at
 * initialPath, and returns the chosen path or null.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;

namespace talnenia.Infrastructure
{
    /// <summary>
    /// File and folder pickers; null when cancelled.
    /// </summary>
    public interface IWindowsDialogs
    {
        string OpenFile(IEventAggregator eventAggregator, string initialPath);

        string OpenFolderDialog(IEventAggregator eventAggregator, string initialPath);
    }

    /// <summary>
    /// Exported under the class type, not under IWindowsDialogs, so an import has to ask for
    /// WindowsDialogs.
    /// </summary>
    [Export(typeof(WindowsDialogs))]
    public class WindowsDialogs : IWindowsDialogs
    {
        public string OpenFile(IEventAggregator eventAggregator, string initialPath)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { InitialDirectory = initialPath };
            // ShowDialog returns bool?, and only true counts as a choice.
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        public string OpenFolderDialog(IEventAggregator eventAggregator, string initialPath)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = initialPath })
            {
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : null;
            }
        }
    }
}
