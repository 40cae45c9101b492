using System.Windows.Forms;
using DraraRia.ViewModel.FrameworkWrappers;

namespace GarteNor.FrameworkWrappers
{
    /// <summary>
    /// Folder picker over System.Windows.Forms.FolderBrowserDialog: FileName is the chosen folder,
    /// Title the description shown above the tree, and InitialDirectory the folder the tree opens
    /// at when FileName is empty. The dialog has no MRU list, link or places options, so those
    /// values are only kept.
    /// </summary>
    public class WpfFolderBrowserDialog : IWpfFolderBrowserDialog
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public WpfFolderBrowserDialog(string title)
        {
            Title = title;
        }

        public bool AddToMruList { get; set; }

        public bool DereferenceLinks { get; set; }

        public string FileName
        {
            get { return dialog.SelectedPath; }
            set { dialog.SelectedPath = value; }
        }

        public string InitialDirectory { get; set; }

        public bool ShowHiddenItems { get; set; }

        public bool ShowPlacesList { get; set; }

        public string Title
        {
            get { return dialog.Description; }
            set { dialog.Description = value; }
        }

        public void Dispose()
        {
            dialog.Dispose();
        }

        /// <summary>
        /// True when a folder was chosen with OK, false otherwise.
        /// </summary>
        public bool? ShowDialog()
        {
            if (string.IsNullOrEmpty(dialog.SelectedPath) && !string.IsNullOrEmpty(InitialDirectory))
            {
                dialog.SelectedPath = InitialDirectory;
            }

            return dialog.ShowDialog() == DialogResult.OK;
        }
    }
}
