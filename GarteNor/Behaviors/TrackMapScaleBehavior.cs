/*
 * Copies a MapView's scale into an IMapScaleProvider after each navigation. Setting MapView moves
 * one shared NavigationCompleted handler from the old view to the new one. That handler reads
 * MapScaleProvider from the MapView that raised the event, so the provider must be attached to the
 * MapView itself. With no provider there, the handler throws NullReferenceException.
 */
using System.Windows;
using Esri.ArcGISRuntime.Controls;
using DraraRia.ViewModel.Map.Infrastructure;

namespace GarteNor.Behaviors
{
    public static class TrackMapScaleBehavior
    {
        public static readonly DependencyProperty MapViewProperty =
            DependencyProperty.RegisterAttached(
                "MapView", typeof(MapView),
                typeof(TrackMapScaleBehavior),
                new PropertyMetadata(null, OnMapViewChanged));

        public static readonly DependencyProperty MapScaleProviderProperty =
            DependencyProperty.RegisterAttached(
                "MapScaleProvider",
                typeof(IMapScaleProvider),
                typeof(TrackMapScaleBehavior),
                new PropertyMetadata(null));

        public static IMapScaleProvider GetMapScaleProvider(DependencyObject obj)
        {
            return (IMapScaleProvider)obj.GetValue(MapScaleProviderProperty);
        }

        public static MapView GetMapView(DependencyObject obj)
        {
            return (MapView)obj.GetValue(MapViewProperty);
        }

        public static void SetMapScaleProvider(DependencyObject obj, IMapScaleProvider value)
        {
            obj.SetValue(MapScaleProviderProperty, value);
        }

        public static void SetMapView(DependencyObject obj, MapView value)
        {
            obj.SetValue(MapViewProperty, value);
        }

        /// <summary>
        /// The handler is static and shared, so adding and removing it in OnMapViewChanged match
        /// for any view.
        /// </summary>
        private static void HandleNavigationCompleted(object sender,
            System.EventArgs e)
        {
            var mapView = ToMapView(sender);
            // This lookup runs on the sender, not on the element where the MapView property was
            // set. Both properties therefore have to resolve on the map view.
            var mapScaleProvider = GetMapScaleProvider(mapView);

            // Written only when navigation completes, so CurrentScale holds the settled scale and
            // not the intermediate values of an animation.
            mapScaleProvider.CurrentScale = mapView.Scale;
        }

        private static void HookNavigationCompletedEvent(MapView newValue)
        {
            newValue.NavigationCompleted += HandleNavigationCompleted;
        }

        private static void OnMapViewChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var newValue = (MapView)e.NewValue;

            var oldValue = (MapView)e.OldValue;

            // Either side may be null. The new view is hooked and then the old one is unhooked, so
            // setting the property to null only detaches.
            if (null != newValue)
            {
                HookNavigationCompletedEvent(newValue);
            }

            if (null != oldValue)
            {
                UnhookNavigationCompletedEvent(oldValue);
            }
        }

        private static MapView ToMapView(object input)
        {
            // Yields null instead of throwing when the sender is not a MapView.
            return input as MapView;
        }

        private static void UnhookNavigationCompletedEvent(MapView oldValue)
        {
            oldValue.NavigationCompleted -= HandleNavigationCompleted;
        }
    }
}
