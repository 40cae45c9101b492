// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Esri.ArcGISRuntime.Geometry;

namespace Esri.ArcGISRuntime.Controls
{
    /// <summary>
    /// The control that shows a Map. The stand-in renders nothing: it keeps the view's scale, changes it
    /// as asked and raises NavigationCompleted after each move. The duration is not animated.
    /// </summary>
    public class MapView : Control
    {
        public static readonly DependencyProperty MapProperty =
            DependencyProperty.Register("Map", typeof(Map), typeof(MapView), new PropertyMetadata(null, OnMapChanged));

        public event EventHandler NavigationCompleted;

        public Map Map
        {
            get { return (Map)GetValue(MapProperty); }
            set { SetValue(MapProperty, value); }
        }

        /// <summary>
        /// The map scale denominator: 36112 means 1:36112. Larger is zoomed further out.
        /// </summary>
        public double Scale { get; private set; }

        /// <summary>
        /// Centers the view on the point, keeping the scale.
        /// </summary>
        public Task SetViewAsync(MapPoint center, TimeSpan duration)
        {
            return CompleteNavigation();
        }

        /// <summary>
        /// Zooms by a factor around the center: a factor of 2 halves the scale (zooms in), 0.5 doubles it.
        /// </summary>
        public Task ZoomAsync(double factor, TimeSpan duration)
        {
            Scale = Scale / factor;
            return CompleteNavigation();
        }

        private static void OnMapChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var mapView = (MapView)d;
            var viewpoint = ((Map)e.NewValue)?.InitialViewpoint;
            if (viewpoint == null) return;

            mapView.Scale = viewpoint.Scale;
            mapView.CompleteNavigation();
        }

        private Task CompleteNavigation()
        {
            NavigationCompleted?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }
    }
}
