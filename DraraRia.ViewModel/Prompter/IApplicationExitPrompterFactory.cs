/*
 * Declares a factory that builds the exit prompter for a given main view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.Prompter
{
    [IocFactory]
    public interface IApplicationExitPrompterFactory
    {
        IApplicationExitPrompter Create(IMainView target);
    }
}
