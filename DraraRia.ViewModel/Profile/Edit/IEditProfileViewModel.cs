/*
 * Describes the view model for editing one profile. It extends a JSON view model over the agency
 * settings and adds save and cancel commands, a dialog title, and child view models for GIS data
 * and target map paths.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.GisData;
using DraraRia.ViewModel.Profile.TargetMapPaths;
using System.Windows.Input;

namespace DraraRia.ViewModel.Profile.Edit
{
    public interface IEditProfileViewModel : IJsonViewModel<AgencySettings>
    {
        ICommand CancelCommand { get; }

        string DialogTitle { get; }

        IGisDataProfileViewModel GisDataProfile { get; }

        ICommand SaveCommand { get; }

        ITargetMapPathsViewModel TargetMapPathsViewModel { get; }
    }
}
