/*
 * One row in the target-map-path list: a fixed folder path plus a Selected flag read by the
 * parent. Selected raises no change notification.
 */
using GalaSoft.MvvmLight;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile.TargetMapPaths
{
    public class TargetMapPathListItemViewModel : ViewModelBase, ITargetMapPathListItemViewModel
    {
        public TargetMapPathListItemViewModel(string path)
        {
            TargetMapPath = path;
        }

        public bool Selected { get; set; }

        public string TargetMapPath { get; }
    }
}
