/*
 * Describes one entry in the list of target map paths: the path text, and whether the entry is
 * selected.
 */
using DraraRia.ViewModel.Core;
using System.ComponentModel;

namespace DraraRia.ViewModel.Profile.TargetMapPaths
{
    public interface ITargetMapPathListItemViewModel : IViewModel, INotifyPropertyChanged
    {
        bool Selected { get; set; }

        string TargetMapPath { get; }
    }
}
