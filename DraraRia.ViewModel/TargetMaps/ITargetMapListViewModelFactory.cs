/*
 * Declares a factory that builds the target map list view model from a raw list of target maps and
 * its view.
 */
using DraraRia.Model;
using DraraRia.Model.CustomAttributes;
using System.Collections.Generic;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.TargetMaps
{
    [IocFactory]
    public interface ITargetMapListViewModelFactory
    {
        ITargetMapListViewModel Create(IList<TargetMap> rawResults, IView view);
    }
}
