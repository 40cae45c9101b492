/*
 * Declares a prompt that asks whether to exit and gives back the answer as a boolean.
 */
namespace DraraRia.ViewModel.Prompter
{
    public interface IApplicationExitPrompter
    {
        bool PromptForExit();
    }
}
