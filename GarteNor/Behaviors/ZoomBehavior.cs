/*
 * Drives a MapView toward a target scale. ZoomLevel holds the wanted scale and starts at
 * Constants.DefaultScale. When the value differs from the map's current scale by at least 0.1, it
 * is turned into a ratio and passed to ZoomAsync with a 100 ms animation.
 */
using System;
using System.Windows;
using Esri.ArcGISRuntime.Controls;
using DraraRia.Common;

// ReSharper disable once CheckNamespace

namespace GarteNor.Behaviors
{
    public static class ZoomBehavior
    {
        public static readonly DependencyProperty ZoomLevelProperty =
            DependencyProperty.RegisterAttached("ZoomLevel", typeof(double), typeof(ZoomBehavior),
                new PropertyMetadata(Constants.DefaultScale, OnZoomLevelChanged));

        public static double GetZoomLevel(DependencyObject obj)
        {
            return (double)obj.GetValue(ZoomLevelProperty);
        }

        public static void SetZoomLevel(DependencyObject obj, double value)
        {
            obj.SetValue(ZoomLevelProperty, value);
        }

        private static double CalculateScaleFactor(MapView target,
            double newScale)
        {
            // Current scale divided by target scale. For example, a scale of 72224 with a target
            // of 36112 gives factor 2, which halves the scale, and the reverse gives 0.5.
            return target.Scale / newScale;
        }

        private static void OnZoomLevelChanged(DependencyObject sender,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            var mapView = (MapView)sender;

            var newValue = (double)eventArgs.NewValue;

            // Values within 0.1 of the map's own scale count as equal, so a value already matching
            // the map starts no zoom.
            if (ValuesAreEquivalent(mapView, newValue))
            {
                return;
            }

            var zoomScale = CalculateScaleFactor(mapView, newValue);

            ZoomToNewScale(mapView, zoomScale);
        }

        private static void ZoomToNewScale(MapView mapView, double newScale)
        {
            // The task is not awaited, so later changes can start a new zoom before this one ends.
            mapView.ZoomAsync(newScale, TimeSpan.FromMilliseconds(100));
        }

        private static bool ValuesAreEquivalent(MapView mapView, double newValue)
        {
            return Math.Abs(mapView.Scale - newValue) < 0.1;
        }
    }
}
