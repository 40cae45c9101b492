using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Help;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Marked IocFactory; Create hands the help dialog to the view model, whose close command
    /// closes that dialog.
    /// </summary>
    [IocFactory]
    public interface IHelpViewModelFactory
    {
        IHelpViewModel Create(IView helpView);
    }
}
