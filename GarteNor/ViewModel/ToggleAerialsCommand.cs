using System.Linq;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Search;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Steps through the map's aerial layers (DisplayName ending "Aerial"): each run shows the next
    /// one and hides the others; after the last one all are hidden ("NONE") until the next run.
    /// </summary>
    public class ToggleAerialsCommand : CommandBase, IToggleAerialsCommand
    {
        private const string AerialSuffix = "Aerial";
        private const string NoAerialLayerName = "NONE";
        private readonly Esri.ArcGISRuntime.Controls.Map map;
        private readonly ISearchViewModel searchViewModel;

        public ToggleAerialsCommand(ISearchViewModel searchViewModel, Esri.ArcGISRuntime.Controls.Map map)
        {
            this.searchViewModel = searchViewModel;
            this.map = map;
        }

        public override void Execute(object parameter)
        {
            var aerialLayers = map.Layers.Where(p => p.DisplayName != null && p.DisplayName.EndsWith(AerialSuffix)).ToList();
            var current = aerialLayers.FindIndex(p => p.IsVisible);
            var next = current + 1 < aerialLayers.Count ? aerialLayers[current + 1] : null;

            foreach (var layer in aerialLayers)
            {
                layer.IsVisible = layer == next;
            }

            searchViewModel.CurrentVisibleAerialLayerName = next?.DisplayName ?? NoAerialLayerName;
        }
    }
}
