/*
 * IocFactory-marked factory building a launcher from an application and argument array.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Application
{

    [IocFactory]
    public interface IApplicationLauncherFactory
    {
        IApplicationLauncher Create(IApplication application, string[] args);
    }
}
