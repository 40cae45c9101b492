/*
 * Looks up the layer by exact, case-sensitive string equality against the command parameter.
 */
using System.Linq;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// The parameter is a layer's DisplayName; that layer's visibility is flipped.
    /// </summary>
    public class ShowHideLayersCommand : GenericCommandBase<string>, IShowHideLayersCommand
    {
        private readonly Esri.ArcGISRuntime.Controls.Map map;

        public ShowHideLayersCommand(Esri.ArcGISRuntime.Controls.Map map)
        {
            this.map = map;
        }

        protected override void ExecuteInternal(string layerName)
        {
            // Only the first layer whose name matches is changed, and a name that matches no layer
            // leaves the map unchanged.
            var layer = map.Layers.FirstOrDefault(p => p.DisplayName == layerName);

            if (layer != null)
            {
                layer.IsVisible = !layer.IsVisible;
            }
        }
    }
}
