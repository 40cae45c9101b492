/*
 * Groups the sections of the settings dialog, with one view model for each area: general, GIS
 * data, search, the address and intersection search layers, and target maps. It also holds save
 * and close commands. Each of the six section types extends the shared settings contract, so each
 * has its own save method.
 */
using DraraRia.ViewModel.Settings.General;
using DraraRia.ViewModel.Settings.GisData;
using DraraRia.ViewModel.Settings.Search;
using DraraRia.ViewModel.Settings.SearchLayer;
using DraraRia.ViewModel.Settings.TargetMaps;
using System.Windows.Input;

namespace DraraRia.ViewModel.Settings
{
    public interface ISettingsViewModel
    {
        IAddressSearchLayerSettingsViewModel AddressSearchLayerSettings { get; }

        ICommand CloseCommand { get; }

        IGeneralSettingsViewModel GeneralSettings { get; }

        IGisDataSettingsViewModel GisDataSettings { get; }

        IIntersectionSearchLayerSettingsViewModel IntersectionSearchLayerSettings { get; }

        ICommand SaveCommand { get; }

        ISearchSettingsViewModel SearchSettings { get; }

        ITargetMapSettingsViewModel TargetMapSettings { get; }
    }
}
