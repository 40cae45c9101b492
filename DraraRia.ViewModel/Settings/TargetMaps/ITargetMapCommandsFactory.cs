/*
 * Declares a factory for the add, delete and edit target map path commands. The add command takes
 * only a path list, while the delete and edit commands take the whole target map settings view
 * model.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    [IocFactory]
    public interface ITargetMapCommandsFactory
    {
        IAddTargetMapPathCommand CreateAddCommand(ITargetMapPathList targetMapPathList);

        IDeleteTargetMapPathCommand CreateDeleteCommand(ITargetMapSettingsViewModel targetMapSettingsViewModel);

        IEditTargetMapPathCommand CreateEditCommand(ITargetMapSettingsViewModel targetMapSettingsViewModel);
    }
}
