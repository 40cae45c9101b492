/*
 * View model with a settable visibility flag for the layers panel.
 */
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel
{
  public interface IShowHideLayersViewModel : IViewModel
  {
    bool ShowHideLayersStackPanelVisible { get; set; }
  }
}
