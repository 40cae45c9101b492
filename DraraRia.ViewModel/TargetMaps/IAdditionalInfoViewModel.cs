/*
 * Describes the additional info area: its current text, plus separate visibility flags for the
 * text and for its button.
 */
using DraraRia.ViewModel.Core;
using System.ComponentModel;

namespace DraraRia.ViewModel.TargetMaps
{
    public interface IAdditionalInfoViewModel : IViewModel, INotifyPropertyChanged
    {
        string CurrentAdditionalInfoText { get; set; }

        bool AdditionalInfoTextVisible { get; set; } 

        bool AdditionalInfoButtonVisible { get; set; }
    }
}
