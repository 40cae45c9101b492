/*
 * Attached property that moves a MapView's viewpoint: each new CenterPoint value pans the map to
 * that point over 100 ms.
 */
using System;
using System.Windows;
using Esri.ArcGISRuntime.Controls;
using Esri.ArcGISRuntime.Geometry;

namespace GarteNor.Behaviors
{
    public class CenterMapBehavior
    {
        public static readonly DependencyProperty CenterPointProperty =
            DependencyProperty.RegisterAttached(
                "CenterPoint",
                typeof(MapPoint),
                typeof(CenterMapBehavior),
                new PropertyMetadata(default(MapPoint),
                    OnCenterPointChanged));

        public static MapPoint GetCenterPoint(DependencyObject obj)
        {
            return (MapPoint)obj.GetValue(CenterPointProperty);
        }

        public static void SetCenterPoint(DependencyObject obj, MapPoint value)
        {
            obj.SetValue(CenterPointProperty, value);
        }

        private static void OnCenterPointChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property must be attached to a MapView itself; on any other element this cast
            // throws InvalidCastException.
            var mapView = (MapView)d;
            var center = (MapPoint)e.NewValue;

            // The returned task is not awaited, so the handler returns while the pan is still
            // running.
            mapView.SetViewAsync(center, TimeSpan.FromMilliseconds(100));
        }
    }
}
