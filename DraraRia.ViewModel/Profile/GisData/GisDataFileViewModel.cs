/*
 * Tree-view leaf for one GIS data file. It holds the full file path but shows only the file-name
 * part as its header. Its selection flag is read by the parent folder node when it collects
 * selected files.
 */
using GalaSoft.MvvmLight;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.ViewModel.Profile.GisData.TreeView;

namespace DraraRia.ViewModel.Profile.GisData
{
    public class GisDataFileViewModel : ViewModelBase, IGisDataFileViewModel
    {
        private readonly IPath path;
        private string fileName;
        private bool isSelected;

        public GisDataFileViewModel(string fileName, IPath path)
        {
            this.fileName = fileName;
            this.path = path;
        }

        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                RaisePropertyChanged(() => FileName);
            }
        }

        private string FriendlyName
        {
            get { return path.GetFileName(FileName); }
        }

        public string Header
        {
            get { return FriendlyName; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // There is no equality check, so every assignment raises PropertyChanged,
                // including the first one made by the folder node.
                isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
    }
}
