/*
 * Moves the map center to a search result. A multipoint result uses its first point, any other
 * geometry is cast to a MapPoint, and a null result leaves the center untouched.
 */
using Esri.ArcGISRuntime.Geometry;
using DraraRia.Model;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Map.Infrastructure;
using System.Linq;

namespace DraraRia.ViewModel.Map.Command
{
    public class RecenterMapCommand : GenericCommandBase<SearchResult>, IRecenterMapCommand
    {
        private readonly IMapCenter mapCenter;

        public RecenterMapCommand(IMapCenter mapCenter)
        {
            this.mapCenter = mapCenter;
        }

        override protected void ExecuteInternal(SearchResult searchResult)
        {
            if (searchResult == null)
            { return; }

            MapPoint mapPoint;
            // Only the first point of a multipoint is used, so the other points in it never affect
            // the new center.
            if (searchResult.Geometry.GeometryType == Esri.ArcGISRuntime.Geometry.GeometryType.Multipoint)
            {
                var points = (searchResult.Geometry as Multipoint).Points;
                mapPoint = points.First();
            }
            else
            {
                mapPoint = (MapPoint)searchResult.Geometry;
            }

            // Should correct an issue to re-position the map if a user
            // searches for the same item more than once
            mapCenter.CenterPoint = null;
            mapCenter.CenterPoint = mapPoint;
        }
    }
}
