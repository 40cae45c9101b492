/*
 * Declares a service that returns a list of target maps.
 */
using DraraRia.Model;
using System.Collections.Generic;

namespace DraraRia.ViewModel.TargetMaps
{
    public interface ITargetMapsService
    {
        IList<TargetMap> GetTargetMaps();
    }
}
