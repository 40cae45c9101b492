/*
 * Holds the single flag that decides whether the layer list panel is shown.
 */
using DraraRia.ViewModel;
using GalaSoft.MvvmLight;

namespace GarteNor.ViewModel
{
    public class ShowHideLayersViewModel : ViewModelBase, IShowHideLayersViewModel
    {
        /// <summary>
        /// The layer list starts hidden.
        /// </summary>
        private bool showHideLayersStackPanelVisible = false;

        /// <summary>
        /// Every set raises PropertyChanged so the bound view updates, even when the new value
        /// equals the old one.
        /// </summary>
        public bool ShowHideLayersStackPanelVisible
        {
            get { return showHideLayersStackPanelVisible; }
            set
            {
                showHideLayersStackPanelVisible = value;
                RaisePropertyChanged(() => ShowHideLayersStackPanelVisible);
            }
        }
    }
}
