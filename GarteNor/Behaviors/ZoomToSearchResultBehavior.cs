/*
 * Pans a MapView to a SearchResult's location and then zooms to a scale of about 36112. Setting
 * MapLocation on the map view triggers the async handler. The handler picks a point from the
 * result's geometry, waits for a 100 ms pan to that point, then computes a zoom factor from the
 * scale reached after the pan and animates the zoom. Null results are ignored.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Esri.ArcGISRuntime.Controls;
using Esri.ArcGISRuntime.Geometry;
using DraraRia.Model;

namespace GarteNor.Behaviors
{
    public static class ZoomToSearchResultBehavior
    {
        public static readonly DependencyProperty MapLocationProperty =
            DependencyProperty.RegisterAttached("MapLocation", typeof(SearchResult), typeof(ZoomToSearchResultBehavior),
                new PropertyMetadata(null, OnLocationChanged));

        public static SearchResult GetMapLocation(DependencyObject obj)
        {
            return (SearchResult)obj.GetValue(MapLocationProperty);
        }

        public static void SetMapLocation(DependencyObject obj, SearchResult value)
        {
            obj.SetValue(MapLocationProperty, value);
        }

        private static double CalculateScaleFactor(MapView target)
        {
            // Read after the pan has finished, because ZoomMapControl awaits SetView first.
            var currentScale = target.Scale;
            const double preferredZoomScale = 36112d;
            // Ratio of current to target scale. At 144448 it gives 4, and 144448 / 4 = 36112.
            // Already at 36112 it gives 1, which causes no zoom change.
            return currentScale / preferredZoomScale;
        }

        private static MapPoint GetZoomLocation(SearchResult value)
        {
            MapPoint zoomLocation;

            // A multipoint uses its first point, and an empty multipoint makes First throw
            // InvalidOperationException. Any geometry that is neither a Multipoint nor a MapPoint
            // makes the cast below throw InvalidCastException.
            if (value.Geometry.GeometryType == GeometryType.Multipoint)
            {
                zoomLocation = ((Multipoint)value.Geometry).Points.First();
            }
            else
            {
                zoomLocation = (MapPoint)value.Geometry;
            }

            return zoomLocation;
        }

        /// <summary>
        /// Being async void, exceptions from the awaited pan or zoom are raised on the dispatcher's
        /// synchronization context instead of being returned to the caller.
        /// </summary>
        private static async void OnLocationChanged(DependencyObject sender,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            var mapView = (MapView)sender;

            var mapLocation = (SearchResult)eventArgs.NewValue;

            if (null == mapLocation)
            {
                return;
            }

            await ZoomToSearchLocation(mapLocation, mapView);
        }

        private static async Task SetView(MapView target, MapPoint zoomLocation)
        {
            await target.SetViewAsync(zoomLocation, TimeSpan.FromMilliseconds(100));
        }

        private static async Task ZoomMapControl(MapView target, MapPoint zoomLocation)
        {
            // Awaiting the pan before zooming means the zoom starts from the new center and uses
            // the post-pan scale.
            await SetView(target, zoomLocation);

            var zoomScale = CalculateScaleFactor(target);

            await target.ZoomAsync(zoomScale, TimeSpan.FromMilliseconds(100));
        }

        /// <summary>
        ///     Zooms to the location in the Search Results MapLocation property.
        /// </summary>
        /// <param name="value">Search Results object.</param>
        /// <param name="target">Map View control.</param>
        private static async Task ZoomToSearchLocation(SearchResult value, MapView target)
        {
            var zoomLocation = GetZoomLocation(value);

            await ZoomMapControl(target, zoomLocation);
        }
    }
}
