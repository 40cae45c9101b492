/*
 * Describes the target map list in pages. It reuses the paged result and result list contracts for
 * TargetMap items, and adds a TargetMaps collection, a selected map, commands to close and step
 * through results, and a show-target-map command typed to its own interface.
 */
using DraraRia.Model;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Search.Infrastructure;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.TargetMaps
{
    public interface ITargetMapListViewModel : IViewModel, INotifyPropertyChanged, IPagedResults<TargetMap>, ISearchResultsList<TargetMap>, IPagedResults
    {
        ICommand CloseCommand { get; }
        ICommand NextResultCommand { get; }
        ICommand PreviousResultCommand { get; }

        TargetMap SelectedItem { get; set; }

        IShowTargetMapCommand ShowTargetMapCommand { get; }

        ObservableCollection<TargetMap> TargetMaps { get; }
    }
}
